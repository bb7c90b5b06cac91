using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuOpensWithMusicFadeAndTurningPackage()
	{
		MenuScene menu = Scene.Open();
		BGMPlayer bgm = cGameMgr.Instance.SoundMgr.BGMPlayers[0];
		UI2DSprite fade = cGameMgr.Instance.Fade.FadeSprite;
		
		Assert.Equal("can_you_feel_it", bgm.Loop_Player.clip.name);
		Assert.True(bgm.IsPlay() && bgm.Loop_Player.loop);
		Assert.Equal(1.0f, bgm.Loop_Player.volume);
		Assert.True(fade.alpha > 0.9f);
		Assert.NotEqual(Color.white, menu.Icon8200.color);
		Assert.False(menu.Flash8200.activeSelf);
		
		// Halfway through the first turn, then holding at rest, then turning again.
		Program.Run(7.5f);
		Assert.InRange(menu.PkgRot.localEulerAngles.y, 350.0f, 370.0f);
		Assert.True(menu.CDRot.localEulerAngles.z > 1000.0f);
		Assert.Equal(0.0f, fade.alpha);
		Assert.False(fade.gameObject.activeSelf);
		
		Program.Run(15.0f);
		Assert.Equal(0.0f, menu.PkgRot.localEulerAngles.y);
		Program.Run(15.0f);
		Assert.InRange(menu.PkgRot.localEulerAngles.y, 350.0f, 370.0f);
	}
	
	// Presses StartBtn as NGUI does and answers the folder dialog: picks folder on the Desktop, or
	// cancels when folder is null.
	static string Scan(MenuScene menu, string folder)
	{
		Timer timer = new Timer { Interval = 100 };
		
		timer.Tick += (s, e) =>
		{
			if(Application.OpenForms.Count == 0)
			{
				return;
			}
			
			Form form = Application.OpenForms[0];
			
			timer.Dispose();
			
			if(folder != null)
			{
				TreeView tree = form.Controls.OfType<TreeView>().First();
				
				tree.Nodes[0].Expand();
				tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == folder);
			}
			
			((Button)((folder == null) ? form.CancelButton : form.AcceptButton)).PerformClick();
		};
		
		timer.Start();
		
		return Scene.Output(() =>
		{
			menu.StartBtn.gameObject.SendMessage("OnPress", true);
			menu.StartBtn.gameObject.SendMessage("OnPress", false);
		});
	}
	
	[Fact]
	public void FolderScanUnlocksOnlyWhatMatches()
	{
		MenuScene menu = Scene.Open();
		cGameMgr game = cGameMgr.Instance;
		string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
		string cd = Path.Combine(desktop, "menu-test-cd");
		string other = Path.Combine(desktop, "menu-test-other");
		
		Directory.CreateDirectory(cd);
		Directory.CreateDirectory(other);
		File.WriteAllText(Path.Combine(other, "readme.txt"), "");
		
		// .cda entries: byte 22 the track, byte 41 the seconds, byte 42 the minutes.
		foreach(int[] track in new[] { new[] { 1, 1, 1 }, new[] { 2, 10, 2 } })
		{
			byte[] cda = new byte[44];
			
			cda[22] = (byte)track[0];
			cda[41] = (byte)track[1];
			cda[42] = (byte)track[2];
			
			File.WriteAllBytes(Path.Combine(cd, "Track0" + track[0] + ".cda"), cda);
		}
		
		// A test-added entry for the LS disc: with no real figures shipped, nothing else matches.
		game.CDList.Add(new cGameMgr.CDData { id = 0, time = { 61, 130 } });
		
		try
		{
			string output = Scan(menu, "menu-test-other");
			
			Assert.Equal("", menu.InfoLabel.text);
			Assert.DoesNotContain("PlayOneShot", output);
			Assert.Equal(0u, game.mSaveData.CDFlg | game.mSaveData.CharaFlg | game.mSaveData.OptionFlg);
			
			output = Scan(menu, "menu-test-cd");
			
			Assert.Equal("LS SOUND TRACK\nのＢＧＭが追加されました！\n", menu.InfoLabel.text);
			Assert.Contains("SE: PlayOneShot Hone", output);
			Assert.True(game.mSaveData.IsOptionFlg(Define.GO_MUSIC_LS));
			Assert.True(menu.FlashLSCD.activeSelf && !menu.FlashBSCD.activeSelf);
			
			output = Scan(menu, null);
			
			Assert.Equal("", menu.InfoLabel.text);
			Assert.DoesNotContain("PlayOneShot", output);
		}
		finally
		{
			Directory.Delete(cd, true);
			Directory.Delete(other, true);
		}
	}
	
	[Fact]
	public void UnlocksFlashOnceAndSurviveARestart()
	{
		MenuScene menu = Scene.Open();
		cGameMgr game = cGameMgr.Instance;
		
		game.OpenLSChara();
		menu.UpdateUseIcon();
		
		Assert.Equal(Color.white, menu.IconUV.color);
		Assert.True(menu.FlashUV.activeSelf && menu.Flash800.activeSelf && menu.Flash7001.activeSelf);
		Assert.NotEqual(Color.white, menu.Icon8000.color);
		Assert.False(menu.Flash8000.activeSelf);
		
		game.OpenBSChara();
		game.OpenAudioCD(14);
		game.OpenAudioCD(0);
		
		Assert.True(game.mSaveData.IsUseChar(Define.eOrg.eOrg_K8000) && game.mSaveData.IsUseChar(Define.eOrg.eOrg_Rapit));
		Assert.True(game.mSaveData.IsOptionFlg(Define.GO_MUSIC_CS));
		Assert.False(game.mSaveData.IsOptionFlg(Define.GO_MUSIC_BS));
		Assert.Equal("LS SOUND TRACK", game.GetCDString(0));
		
		// A restart reads the save data back; what was already usable does not flash.
		menu = Scene.Open(false);
		
		Assert.Equal(Color.white, menu.Icon8000.color);
		Assert.Equal(Color.white, menu.LSCD.color);
		Assert.False(menu.Flash8000.activeSelf || menu.FlashLSCD.activeSelf);
		Assert.NotEqual(Color.white, menu.BSCD.color);
		Assert.NotEqual(Color.white, menu.Icon2000.color);
	}
	
	[Fact]
	public void DiscAndDownloadSearch()
	{
		Scene.Open();
		cGameMgr game = cGameMgr.Instance;
		string dir = Path.Combine(Path.GetTempPath(), "menu-test-dd");
		
		game.CDList.Add(new cGameMgr.CDData { id = 3, title = "TEST DISC", time = { 61, 130 } });
		
		Assert.Equal(3, game.SearchCDData(new List<CDDA> { new CDDA { track = 2, time = 130 }, new CDDA { track = 1, time = 61 } }));
		Assert.Equal(-1, game.SearchCDData(new List<CDDA> { new CDDA { track = 1, time = 130 }, new CDDA { track = 2, time = 61 } }));
		
		game.DDList[1].Add(1000);
		game.DDList[2].AddRange(new long[] { 2000, 3000 });
		
		Directory.CreateDirectory(dir);
		
		Func<int, FileInfo> file = size =>
		{
			string path = Path.Combine(dir, size + ".mp3");
			
			File.WriteAllBytes(path, new byte[size]);
			
			return new FileInfo(path);
		};
		
		Assert.True(game.SearchDDData(file(1000)));
		Assert.True(game.SearchDDData(file(2000)));
		Assert.False(game.SearchDDData(file(5)));
		Assert.Equal(1, game.ChkDDData());
		Assert.Equal(-1, game.ChkDDData());
		
		// The run has ended: what was found before is forgotten.
		Assert.True(game.SearchDDData(file(3000)));
		Assert.Equal(-1, game.ChkDDData());
		
		Directory.Delete(dir, true);
	}
}
