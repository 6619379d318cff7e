using System;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Called when a fade reaches its end; PersistentSceneManager loads the next scene through it.
/// </summary>
public delegate void FadeEvent();

[Serializable]
public class EffectsController : MonoBehaviour
{
	public RawImage FadeImg;
	
	private float speed = 16f;
	
	public Canvas CanvasEffect;
	public FadeEvent onEffectIn = delegate {
	};
	public FadeEvent onEffectOut = delegate {
	};
	private bool fadeControlIn = false;
	private bool fadeControlOut = false;
	private bool flagFadeEffectIn = false;
	
	/// <summary>
	/// Runs repeatedly through InvokeRepeating and moves the overlay a step toward black each tick.
	/// onEffectIn fires once per fade, when alpha first reaches 0.98, and repeating stops at 0.99.
	/// </summary>
	public virtual void FadeToBlack()
	{
		if (!this.fadeControlOut)
		{
			this.CanvasEffect.enabled = true;
			this.fadeControlIn = true;
			FadeImg.color = Color.Lerp(FadeImg.color, Color.black, speed * Time.deltaTime);
			if (FadeImg.color.a < 0.99f)
			{
				if (FadeImg.color.a >= 0.98f)
				{
					if (!this.flagFadeEffectIn)
					{
						this.flagFadeEffectIn = true;
						this.onEffectIn();
					}
				}
			}
			else
			{
				if (!this.flagFadeEffectIn)
					this.onEffectIn();
				this.CancelInvoke("FadeToBlack");
				this.fadeControlIn = false;
				this.flagFadeEffectIn = false;
			}
		}
	}
	
	/// <summary>
	/// Skipped while fadeControlIn is set. At alpha 0.11 or below it stops repeating, fires
	/// onEffectOut and hides the overlay and canvas.
	/// </summary>
	public virtual void FadeToTransp()
	{
		if (!this.fadeControlIn)
		{
			this.fadeControlOut = true;
			FadeImg.color = Color.Lerp(FadeImg.color, Color.clear, speed * Time.deltaTime);
			if (FadeImg.color.a <= 0.11f)
			{
				this.CancelInvoke("FadeToTransp");
				this.onEffectOut();
				this.FadeImg.enabled = false;
				this.fadeControlOut = false;
				this.CanvasEffect.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// name must be one of the fade method names; only "FadeToBlack" sizes and shows the overlay
	/// first and holds back FadeToTransp until it ends. Ticks every 0.01 s.
	/// </summary>
	public virtual void invokeFadeEffect(string name)
	{
		if (name == "FadeToBlack")
		{
			FadeImg.uvRect = new Rect(0, 0, Screen.width, Screen.height);
			FadeImg.SetNativeSize();
			FadeImg.enabled = true;
			this.fadeControlIn = true;
		}
		this.InvokeRepeating(name, 0.01f, 0.01f);
	}
}
