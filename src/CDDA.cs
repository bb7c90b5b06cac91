using UnityEngine;

/// <summary>
/// One audio-CD track as a .cda entry names it.
/// </summary>
public class CDDA
{
	public int track;
	
	// 長さ(秒)
	public int time;
}
