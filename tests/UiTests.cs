/*
 * Drives the menu scene from Scene.Open to check fade timing, a button's event order and looks,
 * and the patch file that an inspector button writes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class UiTests
{
	[Fact]
	public void FadeClearsCoversAndWaitsAFrame()
	{
		MenuScene menu = Scene.Open();
		FadeEntity fade = cGameMgr.Instance.Fade;
		
		fade.Init();
		Program.Run(0.5f);
		// Init clears the cover at an even rate: half-way at 0.5 s, and the sprite is hidden once
		// more than a second has passed.
		Assert.Equal(0.5f, fade.FadeSprite.alpha, 1);
		Program.Run(0.55f);
		Assert.False(fade.IsFade() || fade.FadeSprite.gameObject.activeSelf);
		
		menu.FadeOut(0.5f);
		Program.Run(0.55f);
		Assert.Equal(1.0f, fade.FadeSprite.alpha);
		Assert.True(fade.FadeSprite.gameObject.activeSelf);
		
		menu.FadeIn(0.5f, true);
		// The stop flag holds only for the current frame.
		Assert.True(fade.IsFadeStop());
		Engine.Frame(1.0f / 60.0f);
		Assert.False(fade.IsFadeStop());
	}
	
	[Fact]
	public void ButtonHandsOnNGUIEventsAndSwapsLooks()
	{
		Press_Btn btn = Scene.Open().StartBtn;
		GameObject go = btn.gameObject;
		List<string> calls = new List<string>();
		// The original handler is kept so that the wrapper still swaps the trees, which the
		// activeSelf checks depend on.
		Action<bool> look = btn.PressEvent;
		
		btn.BtnIndex = 4;
		btn.PressCallBack = () => calls.Add("callback");
		btn.PressEvent = pressed => { calls.Add("press " + pressed); look(pressed); };
		btn.ClickEvent = index => calls.Add("click " + index);
		
		go.SendMessage("OnPress", true);
		Assert.True(btn.DragTree.activeSelf && !btn.NormTree.activeSelf);
		go.SendMessage("OnPress", false);
		Assert.True(btn.NormTree.activeSelf && !btn.DragTree.activeSelf);
		go.SendMessage("OnClick", null);
		// The callback runs only on press-down, and the click passes BtnIndex.
		Assert.Equal(new[] { "press True", "callback", "press False", "click 4" }, calls);
		
		go.SendMessage("OnDragStart", null);
		Assert.True(btn.DragTree.activeSelf);
		go.SendMessage("OnDragOut", go);
		Assert.True(btn.NormTree.activeSelf && !btn.DragTree.activeSelf);
		
		// Disabling turns off mBox and greys the label. Enabling restores white on both the sprite
		// and the label.
		btn.DisableBtn();
		Assert.False(btn.mBox.enabled);
		Assert.Equal(Color.gray, btn.NormLabel.color);
		btn.EnableBtn();
		Assert.True(btn.mBox.enabled);
		Assert.Equal(Color.white, btn.NormSprite.color);
		Assert.Equal(Color.white, btn.NormLabel.color);
	}
	
	[Fact]
	public void InspectorButtonWritesThePatchFile()
	{
		Scene.Open();
		Encry encry = (Encry)UnityEngine.Object.FindObjectOfType(typeof(Encry));
		string file = cGameMgr.Instance.GetAppPath() + "PatchSub001.dat";
		
		File.Delete(file);
		Program.Inspect(encry);
		Assert.False(File.Exists(file));
		
		// Setting GUI.clicked to the button's caption makes this Inspect pass act as if the button
		// were pressed. It is reset afterwards.
		GUI.clicked = "保存";
		Program.Inspect(encry);
		GUI.clicked = null;
		
		byte[] data = File.ReadAllBytes(file);
		// The layout is a 16-byte header, the key at offset 16, the path length as an Int32 at 24,
		// and the path bytes from 28.
		byte key = data[16];
		byte[] path = Encoding.GetEncoding("shift_jis").GetBytes(cGameMgr.Instance.GetAppPath());
		
		Assert.Equal(Encoding.ASCII.GetBytes("DEN3_PATCH001\0\0\0"), data.Take(16));
		Assert.InRange(key, 3, 249);
		Assert.Equal(path.Length, BitConverter.ToInt32(data, 24));
		// Each byte is stored as 0xFF − (b + key). With key 3, 0x41 becomes 0xFF − 0x44 = 0xBB.
		Assert.Equal(path.Select(b => (byte)(0xFF - (byte)(b + key))), data.Skip(28));
	}
}
