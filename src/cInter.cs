using UnityEngine;

/// <summary>
/// One value moving from a start to an end over a time, moved on by UpDate.
/// </summary>
public class cInter
{
	public enum eInter
	{
		eFlat,		//一定の速さ
		eAddSub,	//加速して減速
	}
	
	eInter mType;
	
	float mFrom;
	float mTo;
	float mTime;
	float mNow;
	float mValue;
	
	bool mStop = true;
	
	public void Set(float v)
	{
		mValue = v;
		mStop = true;
	}
	
	/// <summary>
	/// From the current value to to.
	/// </summary>
	public void Set(eInter type, float to, float time)
	{
		Set(type, mValue, time, to);
	}
	
	public void Set(eInter type, float from, float time, float to)
	{
		mType = type;
		mFrom = from;
		mTo = to;
		mTime = time;
		mNow = 0.0f;
		mValue = from;
		mStop = false;
	}
	
	public void UpDate(float dt)
	{
		if(mStop == true)
		{
			return;
		}
		
		mNow += dt;
		
		// A time of zero or less ends at once.
		if(mNow >= mTime)
		{
			mValue = mTo;
			mStop = true;
			
			return;
		}
		
		float r = mNow / mTime;
		
		if(mType == eInter.eAddSub)
		{
			r = r * r * (3.0f - 2.0f * r);
		}
		
		mValue = mFrom + (mTo - mFrom) * r;
	}
	
	public float Get()
	{
		return mValue;
	}
	
	public bool IsStop()
	{
		return mStop;
	}
}
