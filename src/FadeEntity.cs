/*
 * Drives a screen fade: a cInter alpha is interpolated and copied to a sprite, and the sprite is
 * hidden whenever alpha is zero. FadeUpdate advances the alpha only while the interpolation is
 * still moving.
 */
using UnityEngine;


public class FadeEntity : ClassBase
{
	public UI2DSprite FadeSprite;

	public cInter FadeAlpha = new cInter();
	
	public bool IsFade()
	{
		return (this.FadeAlpha.Get() > 0.0f);
	}

	public bool IsFadeStop()
	{
		return (this.FadeAlpha.IsStop());
	}

	public void Init()
	{
		FadeAlpha.Set(cInter.eInter.eFlat, 1, 1.0f, 0.0f);
		
		return;
	}

	public void FadeUpdate(float t)
	{
		if(FadeAlpha.IsStop() == false)
		{
			FadeAlpha.UpDate(t);
			
			this.UpdateFadeAlpha();
		}
		
		return;
	}
	
	public void UpdateFadeAlpha()
	{
		FadeSprite.alpha = FadeAlpha.Get();
		FadeSprite.gameObject.SetActive(FadeAlpha.Get() > 0.0f);
	}
}
