using UnityEngine;

/// <summary>
/// Holds the music players and the sound-effect source.
/// </summary>
public class cSoundMgr : MonoBehaviour
{
	public BGMPlayer[] BGMPlayers;
	
	public AudioSource SE_Player;
	
	public void PlayBGM(int no, BGM bgm, bool is_loop, float vol)
	{
		BGMPlayers[no].Play(bgm.loop, bgm.sound_table, is_loop, vol);
	}
}
