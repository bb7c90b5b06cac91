using UnityEngine;

/// <summary>
/// What the player has unlocked: a bit for each Define.eOrg, the Define.GO_* option flags and a bit
/// for each disc id.
/// </summary>
public class cSaveData
{
	public uint CharaFlg;
	
	public uint OptionFlg;
	
	public uint CDFlg;
	
	public bool IsUseChar(Define.eOrg org)
	{
		return ((CharaFlg & (1u << (int)org)) != 0);
	}
	
	public bool IsOptionFlg(uint flg)
	{
		return ((OptionFlg & flg) != 0);
	}
}
