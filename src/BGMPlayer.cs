/*
 * Plays one music clip on an AudioSource and fades its volume through a cInter that advances each
 * frame by the game's delta time. Play sets the clip, start time and volume, then starts a
 * coroutine that calls Play again until the source reports it is playing. With a SoundTable,
 * Update repeats the span from LoopTime to EndTime. Stop fades the volume to zero and clears the
 * clip when the fade ends.
 */
using UnityEngine;
using System.Collections;

public class BGMPlayer : MonoBehaviour
{
	public int BGMNo = -1;
	
	public AudioSource Loop_Player;
	
	/// <summary>
	/// Set by Stop and cleared by Play; while it is true, a finished fade stops the source and
	/// removes its clip.
	/// </summary>
	public bool toStop;
	
	cInter mVol = new cInter();
	
	SoundTable PlayTable;
	
	void Awake()
	{
		// With t of 0, Vol takes its instant branch, so the volume starts at full.
		Vol(1.0f, 0.0f);
		
		return;
	}
	
	void Update()
	{
		if(mVol.IsStop() == false)
		{
			mVol.UpDate(cGameMgr.Instance.DeltaTime);
			
			this.Loop_Player.volume = mVol.Get();
			
			if((mVol.IsStop() == true) && (toStop == true))
			{
				Loop_Player.Stop();
				
				Loop_Player.clip = null;
			}
		}
		
		if((PlayTable != null) && (Loop_Player.time > PlayTable.EndTime))
		{
			// With LoopTime 10 and EndTime 60, a time of 60.02 becomes 10.02, so the overshoot is
			// kept.
			Loop_Player.time -= (PlayTable.EndTime - PlayTable.LoopTime);
		}
	}
	
	public void Play(AudioClip main, SoundTable playtable, bool is_loop = true, float vol = 100.0f)
	{
		if(main == null)
		{
			Debug.LogError( "Main Null!!");
			
			return;
		}
		
		this.PlayTable = playtable;

		this.Loop_Player.clip = main;
		
		this.Loop_Player.loop = is_loop;
		
		if(this.PlayTable != null)
		{
			this.Loop_Player.time = PlayTable.StartTime;

			// An EndTime of zero or less means the whole clip, and the shared table is changed in
			// place to the clip's length.
			if(PlayTable.EndTime <= 0)
			{
				PlayTable.EndTime = main.length;
			}
		}
		else
		{
			this.Loop_Player.time =  0.0f;
		}
		
		// vol is a percentage: 100 gives 1.0 and 50 gives 0.5.
		mVol.Set((vol / 100.0f));
		
		this.Loop_Player.volume = mVol.Get();
		
		this.Loop_Player.Play();
		
		toStop = false;
		
		StartCoroutine( PlayChk() );
		
		return;
	}
	
	public bool IsPlay()
	{
		return Loop_Player.isPlaying;
	}
	
	public void Stop(float fade_time)
	{
		// A second Stop during a fade-out returns here, so the running fade is not restarted.
		if((this.Loop_Player.isPlaying == false) || (this.toStop == true))
		{
			return;
		}
		
		this.toStop = true;
		mVol.Set(cInter.eInter.eFlat, 0.0f, fade_time);
		
		this.Loop_Player.volume = mVol.Get();
		
		return;
	}
	
	IEnumerator PlayChk()
	{
		
		yield return new WaitForSeconds( 0.02f );
		
		while( true )
		{
			if( this.Loop_Player.isPlaying == true )
			{
				break;
			}
			
			Debug.LogError( "No Playng!!" );
				
			this.Loop_Player.Play();
			
			yield return new WaitForSeconds( 0.02f );
		}
		
		yield break;
	}
	
	
	public void Vol(float to, float t)
	{
		if(t <= 0.0f)
		{
			mVol.Set(to);
		}
		else
		{
			mVol.Set(cInter.eInter.eFlat, to, t);
		}
		
		this.Loop_Player.volume = mVol.Get();
		
		return;
	}
	
	public void OverRideVol(float vol)
	{
		this.Loop_Player.volume = vol;
	}
}
