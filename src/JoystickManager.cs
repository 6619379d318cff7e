/*
 * Owns its own ConfigManager and repeats its platform checks, so isDesktop and isMobile return
 * what ConfigManager's versions return.
 */
using System;
using UnityEngine;

[Serializable]
public class JoystickManager
{
	private ConfigManager configManager;
	
	public JoystickManager()
	{
		this.configManager = new ConfigManager();
	}
	
	public virtual bool isDesktop()
	{
		return this.configManager.getApplicationPlataformType() == ConfigManager.ApplicationTypeDesktop;
	}
	
	public virtual bool isMobile()
	{
		return this.configManager.getApplicationPlataformType() == ConfigManager.ApplicationTypeMobile;
	}
}
