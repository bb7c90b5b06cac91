using UnityEngine;

/// <summary>
/// Motor sound clips with loop tables, kept as matching arrays.
/// </summary>
public class MoterSound
{
	//[int]->crowling, [crowling slow(1) -> normal(2) -> run(3)]
	public AudioClip[]	moter_clip;
	public SoundTable[]  moter_tbl;
}
