/*
 * Stores the selected power as an int in PlayerPrefs under one key. GetPower falls back to
 * POWER_SMOKE_ONE, the value SetPowerOne saves, when nothing has been saved.
 */
using System;
using UnityEngine;

[Serializable]
public class PowerManager
{
	[NonSerialized()]
	public static int POWER_EXPLOSION_ONE = 1;
	
	[NonSerialized()]
	public static int POWER_SMOKE_ONE = 2;
	
	[NonSerialized()]
	public static int POWER_CUT_ONE = 3;
	
	[NonSerialized()]
	public static int POWER_CUT_TWO = 4;
	
	[NonSerialized()]
	private static string DB_MANAGER_POWER_NAME = "DB_MANAGER_POWER";
	
	public static void SavePower(int power)
	{
		PlayerPrefs.SetInt(PowerManager.DB_MANAGER_POWER_NAME, power);
	}
	
	public static int GetPower()
	{
		return PlayerPrefs.GetInt(PowerManager.DB_MANAGER_POWER_NAME, PowerManager.POWER_SMOKE_ONE);
	}
}
