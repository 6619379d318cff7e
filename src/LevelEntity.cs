/*
 * Plain record of a level's number, name and best score; DBManager stores only best_score.
 */
using System;

[Serializable]
public class LevelEntity
{
	public int iLevel = 0;
	
	public string strLevel = null;
	
	public int best_score = 0;
	
	public LevelEntity()
	{
	}
}
