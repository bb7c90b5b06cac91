/*
 * Base behaviour that asks the game manager singleton for music and fades. LoadStartBGM subscribes
 * LoadEndBGM to the manager's completion event before it starts the load, and the base LoadEndBGM
 * removes that handler again. MenuScene's override removes it the same way.
 */
using UnityEngine;
using System.Collections;

public class ClassBase : MonoBehaviour
{
	public void LoadStartBGM(string file_name)
	{
		cGameMgr.Instance.LoadBGMComp += LoadEndBGM;
		cGameMgr.Instance.LoadStartBGM(file_name);
	}
	
	public virtual void LoadEndBGM(string bgm_name, BGM bgm)
	{
		cGameMgr.Instance.LoadBGMComp -= LoadEndBGM;
	}
	
	public void FadeIn(float t, bool is_coroutine = false)
	{
		if(is_coroutine == true)
		{
			StartCoroutine(_FadeIn(t));
		}
		else
		{
			cGameMgr.Instance.FadeIn(t);
		}
	}
	
	public void FadeOut(float t, bool is_coroutine = false)
	{
		if(is_coroutine == true)
		{
			StartCoroutine(_FadeOut(t));
		}
		else
		{
			cGameMgr.Instance.FadeOut(t);
		}
	}
	
	IEnumerator _FadeIn(float t)
	{
		// When is_coroutine is true, the fade waits one frame before it starts.
		yield return null;
		
		cGameMgr.Instance.FadeIn(t);
	}
	
	IEnumerator _FadeOut(float t)
	{
		yield return null;
		
		cGameMgr.Instance.FadeOut(t);
	}
}
