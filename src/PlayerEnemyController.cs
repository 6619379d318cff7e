/*
 * Handles the enemy choice screen. Each setter saves a PlayerEnemyManager constant and shows the
 * "Chosen" text, and Update counts down about one second before hiding it.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class PlayerEnemyController : MonoBehaviour
{
	private float time_player_enemy_message = 1;
	
	private bool time_player_enemy_selected = false;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if (this.time_player_enemy_selected)
		{
			time_player_enemy_message -= Time.deltaTime;
			if (time_player_enemy_message >= 0)
			{
			}
			else
			{
				this.ClearMessagePlayerEnemySelected();
			}
		}
	}
	
	public virtual void SetPlayerEnemyOne()
	{
		PlayerEnemyManager.SavePlayerEnemy(PlayerEnemyManager.PLAYER_ENEMY_ONE);
		this.ShowMessagePlayerEnemySelected();
	}
	
	public virtual void SetPlayerEnemyTwo()
	{
		PlayerEnemyManager.SavePlayerEnemy(PlayerEnemyManager.PLAYER_ENEMY_TWO);
		this.ShowMessagePlayerEnemySelected();
	}
	
	public virtual void ShowMessagePlayerEnemySelected()
	{
		// While the message is showing, a further choice is still saved, but the countdown keeps
		// running from where it was.
		if (!this.time_player_enemy_selected)
		{
			GameObject.Find("Chosen").GetComponent<Text>().text = "Your Enemy was invoked";
			GameObject.Find("Chosen").GetComponent<Text>().enabled = true;
			this.time_player_enemy_selected = true;
		}
	}
	
	public virtual void ClearMessagePlayerEnemySelected()
	{
		GameObject.Find("Chosen").GetComponent<Text>().enabled = false;
		// Resetting the timer to 1 gives the next choice a full second of message.
		this.time_player_enemy_message = 1;
		this.time_player_enemy_selected = false;
	}
}
