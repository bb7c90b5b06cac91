/*
 * Times for one sound, in seconds: where playback starts, and the span from LoopTime to EndTime
 * that BGMPlayer repeats.
 */
using UnityEngine;

public class SoundTable
{
	public string Title;
	public float StartTime;
	public float LoopTime;
	public float EndTime;
}
