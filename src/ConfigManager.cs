/*
 * Classifies the running platform: iPhone, Android and WP8 players count as mobile (1), and every
 * other platform, the editor included, counts as desktop (2).
 */
using System;
using UnityEngine;

[Serializable]
public class ConfigManager
{
	
	[NonSerialized()]
	public static int ApplicationTypeMobile = 1;
	
	[NonSerialized()]
	public static int ApplicationTypeDesktop = 2;
	
	public virtual int getApplicationPlataformType()
	{
		return (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WP8Player) ? ApplicationTypeMobile : ApplicationTypeDesktop;
	}
	
	/// <summary>
	/// Exactly one of isDesktop and isMobile returns true, since the type is always 1 or 2.
	/// </summary>
	public virtual bool isDesktop()
	{
		return this.getApplicationPlataformType() == ApplicationTypeDesktop;
	}
	
	public virtual bool isMobile()
	{
		return this.getApplicationPlataformType() == ApplicationTypeMobile;
	}
}
