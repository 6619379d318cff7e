/*
 * Stores the chosen enemy as an int in PlayerPrefs under one key. GetPlayerEnemy returns
 * PLAYER_ENEMY_ONE when nothing has been saved.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerEnemyManager
{
	[NonSerialized()]
	public static int PLAYER_ENEMY_ONE = 1;
	
	[NonSerialized()]
	public static int PLAYER_ENEMY_TWO = 2;
	
	[NonSerialized()]
	private static string DB_MANAGER_PLAYER_NAME = "DB_MANAGER_ENEMY2";
	
	public static void SavePlayerEnemy(int playerEnemy)
	{
		PlayerPrefs.SetInt(PlayerEnemyManager.DB_MANAGER_PLAYER_NAME, playerEnemy);
	}
	
	public static int GetPlayerEnemy()
	{
		return PlayerPrefs.GetInt(PlayerEnemyManager.DB_MANAGER_PLAYER_NAME, PlayerEnemyManager.PLAYER_ENEMY_ONE);
	}
}
