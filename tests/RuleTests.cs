using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void InterpolatorsMoveStopAndChangeStage()
	{
		cInter flat = new cInter();
		cInter ease = new cInter();
		
		// Set(type, from, time, to)
		flat.Set(cInter.eInter.eFlat, 0.0f, 2.0f, 10.0f);
		ease.Set(cInter.eInter.eAddSub, 0.0f, 2.0f, 10.0f);
		flat.UpDate(1.0f);
		ease.UpDate(0.5f);
		Assert.Equal(5.0f, flat.Get(), 3);
		Assert.True(ease.Get() < 2.5f);
		
		flat.UpDate(1.5f);
		Assert.Equal(10.0f, flat.Get());
		Assert.True(flat.IsStop());
		
		flat.Set(cInter.eInter.eFlat, 3.0f, 0.0f);
		Assert.False(flat.IsStop());
		flat.UpDate(0.0f);
		Assert.Equal(3.0f, flat.Get());
		Assert.True(flat.IsStop());
		
		// Stage 1 goes from its own value (0) to 5.
		cListInter list = new cListInter();
		
		list.Create(2);
		list.Set(0, cInter.eInter.eFlat, 0.0f, 10.0f, 1.0f);
		list.Set(1, cInter.eInter.eFlat, 5.0f, 1.0f);
		list.UpDate(1.0f);
		Assert.Equal(0.0f, list.Get());
		list.UpDate(0.5f);
		Assert.Equal(2.5f, list.Get(), 3);
		list.UpDate(1.0f);
		list.UpDate(1.0f);
		Assert.Equal(5.0f, list.Get());
		
		list.SetLoop(true);
		list.UpDate(0.0f);
		list.UpDate(0.5f);
		Assert.Equal(5.0f, list.Get(), 3);
	}
	
	[Fact]
	public void SingletonFindsTheSceneObjectAgainAfterItIsDestroyed()
	{
		Scene.Open();
		
		Assert.Equal("cGameMgr", cGameMgr.Instance.gameObject.name);
		
		UnityEngine.Object.Destroy(cGameMgr.Instance.gameObject);
		cGameMgr next = new GameObject("next").AddComponent<cGameMgr>();
		
		Assert.Same(next, cGameMgr.Instance);
		
		Engine.Clear();
		Assert.Null(cGameMgr.Instance);
	}
}
