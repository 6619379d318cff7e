/*
 * Runs a one-shot effect. Start plays the audio and raises the "exp_2" animator flag, Update
 * clears the flag and later destroys the object, and contact with a Player-tagged object triggers
 * the PlayerMaster's touch action.
 */
using System;
using UnityEngine;

[Serializable]
public class EffectDestroyController : MonoBehaviour
{
	
	private float time_effect = 0.5f;
	
	private Animator animator = null;
	
	private AudioSource audioPlayer = null;
	
	public virtual void Start()
	{
		this.animator = this.transform.GetComponent<Animator>();
		this.audioPlayer = this.transform.GetComponent<AudioSource>();
		this.audioPlayer.Play();
		this.animator.SetBool("exp_2", true);
	}
	
	public virtual void Update()
	{
		time_effect -= Time.deltaTime;
		// time_effect starts at 0.5. The flag stays on for 0.5 s, is cleared every frame for the
		// next 0.5 s, and then the object is destroyed.
		if (time_effect >= -0.5f)
		{
			if (time_effect >= 0)
			{
			}
			else
			{
				this.animator.SetBool("exp_2", false);
			}
		}
		else
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	
	public virtual void OnCollisionEnter2D(Collision2D collisor)
	{
		if (collisor.gameObject.tag == "Player")
		{
			Player scriptPlayer = GameObject.FindGameObjectWithTag("PlayerMaster").GetComponent<Player>();
			scriptPlayer.executeTouchAction();
		}
	}
}
