using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens the menu scene through the start, and captures what the stand-ins print.
/// </summary>
static class Scene
{
	// One frame: Awake, then MenuScene.Start.
	public static MenuScene Open(bool clean = true)
	{
		MenuScene menu = Program.Build();
		
		if(clean == true)
		{
			File.Delete(cGameMgr.Instance.GetAppPath() + "SaveData.dat");
		}
		
		Engine.Frame(1.0f / 60.0f);
		
		return menu;
	}
	
	public static string Output(Action action)
	{
		TextWriter old = Console.Out;
		StringWriter output = new StringWriter();
		
		Console.SetOut(output);
		
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(old);
		}
		
		return output.ToString();
	}
}
