/*
 * Unity component whose Awake, Start and Update hooks are all empty, so it adds no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class RevMobController : MonoBehaviour
{
	public virtual void Awake()
	{
	}
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
}
