// The start: the game's scene file is not here, so this host builds the menu scene as the scene would
// and does the engine's part, running 60 frames to a second of game time.
using System;
using System.Reflection;
using UnityEngine;
using UnityEditor;

public static class Program
{
	/// <summary>
	/// Loads the menu scene afresh: cGameMgr with its fade and sound manager, the MenuScene with all
	/// that it names, and an Encry of version 1.
	/// </summary>
	public static MenuScene Build()
	{
		Engine.Clear();
		
		GameObject mgr = new GameObject("cGameMgr");
		cGameMgr game = mgr.AddComponent<cGameMgr>();
		
		game.Fade = mgr.AddComponent<FadeEntity>();
		game.Fade.FadeSprite = new GameObject("FadeSprite").AddComponent<UI2DSprite>();
		
		game.SoundMgr = mgr.AddComponent<cSoundMgr>();
		game.SoundMgr.SE_Player = new GameObject("SE").AddComponent<AudioSource>();
		
		BGMPlayer bgm = new GameObject("BGM0").AddComponent<BGMPlayer>();
		bgm.Loop_Player = bgm.gameObject.AddComponent<AudioSource>();
		game.SoundMgr.BGMPlayers = new BGMPlayer[] { bgm };
		
		MenuScene menu = (MenuScene)Fill(new GameObject("MenuScene").AddComponent<MenuScene>());
		menu.Hone = Resources.Load<AudioClip>("SE/Hone");
		
		new GameObject("Encry").AddComponent<Encry>().Ver = 1;
		
		return menu;
	}
	
	// Gives each object and component field that is still empty an object of its own.
	static Component Fill(Component c)
	{
		foreach(FieldInfo f in c.GetType().GetFields())
		{
			if(f.GetValue(c) != null)
			{
				continue;
			}
			
			if(f.FieldType == typeof(GameObject))
			{
				f.SetValue(c, new GameObject(f.Name));
			}
			else
			if(f.FieldType == typeof(Transform))
			{
				f.SetValue(c, new GameObject(f.Name).transform);
			}
			else
			if(f.FieldType.IsSubclassOf(typeof(Component)))
			{
				f.SetValue(c, Fill(new GameObject(f.Name).AddComponent(f.FieldType)));
			}
		}
		
		return c;
	}
	
	public static void Run(float seconds)
	{
		for(int i = 0; i < (int)(seconds * 60); i++)
		{
			Engine.Frame(1.0f / 60.0f);
		}
	}
	
	/// <summary>
	/// The inspector's pass: each field that carries a PropertyAttribute is drawn by the drawer
	/// registered for that attribute.
	/// </summary>
	public static void Inspect(UnityEngine.Object target)
	{
		foreach(FieldInfo f in target.GetType().GetFields())
		{
			foreach(PropertyAttribute a in f.GetCustomAttributes(typeof(PropertyAttribute), true))
			{
				foreach(Type t in typeof(Program).Assembly.GetTypes())
				{
					foreach(CustomPropertyDrawer c in t.GetCustomAttributes(typeof(CustomPropertyDrawer), false))
					{
						if(c.type == a.GetType())
						{
							PropertyDrawer drawer = (PropertyDrawer)Activator.CreateInstance(t);
							drawer.attribute = a;
							drawer.OnGUI(new Rect(), new SerializedProperty { serializedObject = new SerializedObject(target) }, new GUIContent(f.Name));
						}
					}
				}
			}
		}
	}
	
	static void Show(MenuScene menu)
	{
		Console.WriteLine("InfoLabel: " + menu.InfoLabel.text);
		
		foreach(FieldInfo f in typeof(MenuScene).GetFields())
		{
			if(f.FieldType == typeof(UI2DSprite))
			{
				bool white = (((UI2DSprite)f.GetValue(menu)).color == Color.white);
				GameObject flash = (GameObject)typeof(MenuScene).GetField("Flash" + f.Name.Replace("Icon", "")).GetValue(menu);
				
				Console.WriteLine(f.Name + ": " + (white ? "white" : "dark") + (flash.activeSelf ? ", flash" : ""));
			}
		}
	}
	
	/// <summary>
	/// An empty line presses StartBtn; a line equal to an inspector button's name clicks it.
	/// </summary>
	[STAThread]
	static void Main()
	{
		MenuScene menu = Build();
		Encry encry = (Encry)UnityEngine.Object.FindObjectOfType(typeof(Encry));
		
		Inspect(encry);
		Run(1.0f);
		Show(menu);
		
		string line;
		
		while((line = Console.ReadLine()) != null)
		{
			GUI.clicked = line;
			Inspect(encry);
			GUI.clicked = null;
			
			if(line == "")
			{
				menu.StartBtn.gameObject.SendMessage("OnPress", true);
				menu.StartBtn.gameObject.SendMessage("OnPress", false);
			}
			
			Run(1.0f);
			Show(menu);
		}
	}
}
