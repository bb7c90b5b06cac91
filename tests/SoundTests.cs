/*
 * Checks BGMPlayer playback, looping, fades and stop in a scene opened by Scene.Open, with time
 * advanced through Engine.Frame and Program.Run. A second test checks that BGM.Release unloads
 * both clips, clears its fields and can be called twice.
 */
using UnityEngine;
using Xunit;

public class SoundTests
{
	[Fact]
	public void BGMPlayerPlaysLoopsFadesAndStops()
	{
		Scene.Open();
		BGMPlayer bgm = cGameMgr.Instance.SoundMgr.BGMPlayers[0];
		AudioClip clip = Resources.Load<AudioClip>("BGM/can_you_feel_it");
		SoundTable table = new SoundTable { StartTime = 0.5f, LoopTime = 1.0f, EndTime = 0.0f };
		
		// A volume of 50 gives 0.5, and play starts at StartTime. The zero EndTime is replaced
		// with 3.0.
		bgm.Play(clip, table, true, 50.0f);
		
		Assert.Equal(0.5f, bgm.Loop_Player.volume);
		Assert.Equal(0.5f, bgm.Loop_Player.time);
		Assert.Equal(3.0f, table.EndTime);
		
		// Past EndTime it jumps back by EndTime - LoopTime, keeping the overshoot.
		table.EndTime = 2.0f;
		bgm.Loop_Player.time = 2.05f;
		Engine.Frame(0.0f);
		// 2.05 minus (2.0 - 1.0) gives 1.05.
		Assert.Equal(1.05f, bgm.Loop_Player.time, 3);
		
		// A null clip prints the message and keeps the clip that is already loaded.
		Assert.Contains("Main Null!!", Scene.Output(() => bgm.Play(null, table)));
		Assert.Same(clip, bgm.Loop_Player.clip);
		
		bgm.Vol(1.0f, 1.0f);
		Program.Run(0.5f);
		// From 0.5 towards 1.0 over one second, so 0.5 s in gives 0.5 + 0.5 × 0.5 = 0.75.
		Assert.Equal(0.75f, bgm.Loop_Player.volume, 2);
		bgm.Vol(0.2f, 0.0f);
		Assert.Equal(0.2f, bgm.Loop_Player.volume);
		bgm.OverRideVol(0.9f);
		Assert.Equal(0.9f, bgm.Loop_Player.volume);
		
		// A new Play cancels a fade-out that is still running.
		bgm.Play(clip, null);
		bgm.Stop(0.5f);
		bgm.Play(clip, null);
		Program.Run(1.0f);
		Assert.True(bgm.IsPlay());
		Assert.Same(clip, bgm.Loop_Player.clip);
		Assert.Equal(1.0f, bgm.Loop_Player.volume);
		
		// A second Stop during the fade does not restart it.
		bgm.Stop(1.0f);
		Program.Run(0.5f);
		bgm.Stop(1.0f);
		// The total is 1.05 s, past the first one-second fade. A restarted fade would still be
		// playing at this point.
		Program.Run(0.55f);
		Assert.False(bgm.IsPlay());
		Assert.Null(bgm.Loop_Player.clip);
	}
	
	[Fact]
	public void ReleaseUnloadsBothClipsOnce()
	{
		BGM bgm = new BGM { intro = Resources.Load<AudioClip>("BGM/can_you_feel_it"), loop = Resources.Load<AudioClip>("BGM/can_you_feel_it"), sound_table = new SoundTable() };
		AudioClip intro = bgm.intro;
		AudioClip loop = bgm.loop;
		
		bgm.Release();
		// The second call runs on fields the first call already set to null.
		bgm.Release();
		
		Assert.Equal(AudioDataLoadState.Unloaded, intro.loadState);
		Assert.Equal(AudioDataLoadState.Unloaded, loop.loadState);
		Assert.True(bgm.intro == null && bgm.loop == null && bgm.sound_table == null);
	}
}
