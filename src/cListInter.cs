using UnityEngine;

/// <summary>
/// Stages run one after another, each a cInter; with SetLoop the first stage follows the last.
/// </summary>
public class cListInter
{
	cInter[] mList;
	
	// Restarts a stage from its start.
	System.Action[] mStart;
	
	int mNo;
	
	bool mLoop;
	
	public void Create(int n)
	{
		mList = new cInter[n];
		mStart = new System.Action[n];
		
		for(int i = 0; i < n; i++)
		{
			mList[i] = new cInter();
		}
		
		mNo = 0;
	}
	
	public void Set(int no, cInter.eInter type, float from, float to, float time)
	{
		cInter inter = mList[no];
		
		mStart[no] = () => inter.Set(type, from, time, to);
		mStart[no]();
	}
	
	/// <summary>
	/// From the stage's own value.
	/// </summary>
	public void Set(int no, cInter.eInter type, float to, float time)
	{
		Set(no, type, mList[no].Get(), to, time);
	}
	
	public void SetLoop(bool flg)
	{
		mLoop = flg;
	}
	
	public void UpDate(float dt)
	{
		mList[mNo].UpDate(dt);
		
		if((mList[mNo].IsStop() == true) && ((mNo + 1 < mList.Length) || (mLoop == true)))
		{
			mNo = (mNo + 1) % mList.Length;
			
			mStart[mNo]();
		}
	}
	
	public float Get()
	{
		return mList[mNo].Get();
	}
}
