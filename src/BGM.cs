/*
 * Holds the intro and loop clips of one piece of music plus its loop table. Release unloads both
 * clips' audio data and drops every reference.
 */
using UnityEngine;

public class BGM
{
	public AudioClip intro;
	public AudioClip loop;
	public SoundTable sound_table;
	
	public void Release()
	{
		if(intro != null)
		{
			intro.UnloadAudioData();
			
			intro = null;
		}
		
		if(loop != null)
		{
			loop.UnloadAudioData();
			
			loop = null;
		}
		
		sound_table = null;
	}
}
