/*
 * Menu scene that spins a package model, plays the menu music and, when the start button is
 * released, scans a folder the player picks to unlock content. The first file whose name contains
 * .exe, .cda, .mp3 or .ogg picks the check. Executables and pack files are matched by exact size,
 * CD track files are read for track number and length, and music files go to the game manager. The
 * counters and flags these checks set decide the unlocks. Afterwards unlocked icons turn white and
 * flash once.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

public class MenuScene : ClassBase
{
	public Press_Btn StartBtn;
	public AudioClip Hone;
	public UILabel InfoLabel;
	Process mProcess;
	
	public UI2DSprite Icon2000;
	public UI2DSprite Icon2800;
	public UI2DSprite Icon8200;
	public UI2DSprite Icon9000;
	public UI2DSprite Icon21XX;
	public UI2DSprite IconJR2000;
	public UI2DSprite IconRapit;
	public UI2DSprite IconUV;
	
	public UI2DSprite Icon800;
	public UI2DSprite Icon7001;
	public UI2DSprite Icon8000;
	public UI2DSprite Icon8008;
	public UI2DSprite Icon2199;
	public UI2DSprite Icon223;
	public UI2DSprite Icon2300;
	
	public GameObject Flash2000;
	public GameObject Flash2800;
	public GameObject Flash8200;
	public GameObject Flash9000;
	public GameObject Flash21XX;
	public GameObject FlashJR2000;
	public GameObject FlashRapit;
	public GameObject FlashUV;
	
	public GameObject Flash800;
	public GameObject Flash7001;
	public GameObject Flash8000;
	public GameObject Flash8008;
	public GameObject Flash2199;
	public GameObject Flash223;
	public GameObject Flash2300;
	
	/// <summary>
	/// Tint for locked icons; because it is not white, the icon's next unlock makes it flash.
	/// </summary>
	Color DarkColor = new Color(0.25f, 0.25f, 0.25f);
	
	public UI2DSprite LSCD;
	public UI2DSprite BSCD;
	public GameObject FlashLSCD;
	public GameObject FlashBSCD;
	
	cListInter PkgRotY = new cListInter();
	
	public Transform PkgRot;
	public Transform CDRot;
	
	const int eRound = 720;
	
	BGM MenuBGM;
	
	/// <summary>
	/// Counts of recognized executables and pack files for each game; each unlock below needs a
	/// minimum count from one set.
	/// </summary>
	int is_ls_cd = 0;
	int is_bs_cd = 0;
	int is_ls_dl = 0;
	int is_bs_dl = 0;
	
	List<CDDA> cdda = new List<CDDA>();
	
	/// <summary>
	/// Set from the manager's music-file ids in ChkDDData and read once the scan ends.
	/// </summary>
	bool is_dd_ls_audio = false;
	
	bool is_dd_bs_audio = false;
	
	bool is_dd_cs_audio = false;
	
	bool is_dd_rs_audio = false;
	
	
	public void UpdateUseIcon()
	{
		UpdateIcon(cGameMgr.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_2000), Icon2000, Flash2000);
		UpdateIcon(cGameMgr.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_2800), Icon2800, Flash2800);
		
		UpdateIcon(cGameMgr.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_8200), Icon8200, Flash8200);
		UpdateIcon(cGameMgr.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_9000), Icon9000, Flash9000);
		
		UpdateIcon(cGameMgr.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_21XX), Icon21XX, Flash21XX);
		UpdateIcon(cGameMgr.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_JR2000), IconJR2000, FlashJR2000);
		UpdateIcon(cGameMgr.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_Rapit), IconRapit, FlashRapit);
		UpdateIcon(cGameMgr.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_Arban21000R), IconUV, FlashUV);
		
		UpdateIcon(cGameMgr.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_800), Icon800, Flash800);
		UpdateIcon(cGameMgr.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_7001), Icon7001, Flash7001);
		UpdateIcon(cGameMgr.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_K8000), Icon8000, Flash8000);
		UpdateIcon(cGameMgr.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_8008), Icon8008, Flash8008);
		UpdateIcon(cGameMgr.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_2199), Icon2199, Flash2199);
		UpdateIcon(cGameMgr.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_223), Icon223, Flash223);
		UpdateIcon(cGameMgr.Instance.mSaveData.IsUseChar(Define.eOrg.eOrg_2300), Icon2300, Flash2300);
		
		UpdateIcon(cGameMgr.Instance.mSaveData.IsOptionFlg(Define.GO_MUSIC_LS), LSCD, FlashLSCD);
		UpdateIcon(cGameMgr.Instance.mSaveData.IsOptionFlg(Define.GO_MUSIC_BS), BSCD, FlashBSCD);
	}
	
	void UpdateIcon(bool flg, UI2DSprite icon, GameObject flash)
	{
		// Every flash starts hidden and is shown only when an icon changes to white, so icons that
		// were already white stay still.
		flash.SetActive(false);
		
		if(flg == true)
		{
			if(icon.color != Color.white)
			{
				flash.SetActive(true);
			}
			
			icon.color = Color.white;
		}
		else
		{
			
			icon.color = DarkColor;
		}
	}
	// Use this for initialization
	void Start()
	{
		PkgRotY.Create(2);
		
		PkgRotY.Set(0, cInter.eInter.eAddSub, 0.0f, eRound, 15.0f);
		PkgRotY.Set(1, cInter.eInter.eAddSub, 0.0f, 15.0f);
		
		PkgRotY.SetLoop(true);
		
		// The loaded music arrives in LoadEndBGM, and only this name is stored as MenuBGM.
		this.LoadStartBGM("can_you_feel_it");
		// UI_Button calls this on release, not on press.
		this.StartBtn.PressCallBack = OnStart;
		
		this.FadeIn(0.5f, false);
		
		this.UpdateUseIcon();
	}
	
	public override void LoadEndBGM(string bgm_name, BGM bgm)
	{
		cGameMgr.Instance.LoadBGMComp -= LoadEndBGM;
		
		if(bgm_name == "can_you_feel_it")
		{
			this.MenuBGM = bgm;
		}
		
		cGameMgr.Instance.SoundMgr.PlayBGM(0, MenuBGM, true, 100.0f);	
	}
	
	
	void Update()
	{
		// Unscaled time keeps both spins going when the time scale changes.
		PkgRotY.UpDate(Time.unscaledDeltaTime);
		
		cGameMgr.Instance.SetRotY(PkgRot, PkgRotY);
		
		// 180 degrees per second around Z is one turn every two seconds.
		CDRot.Rotate(0.0f, 0.0f, Time.unscaledDeltaTime * 180.0f);
		
		return;
	}
	
	void OnStart()
	{
		// Everything is reset first, so results from an earlier folder cannot carry into this
		// scan.
		is_ls_cd = 0;
		is_bs_cd = 0;
		
		is_ls_dl = 0;
		is_bs_dl = 0;
		
		cdda.Clear();
		
		is_dd_ls_audio = false;
		
		is_dd_bs_audio = false;
		
		is_dd_cs_audio = false;
		
		is_dd_rs_audio = false;
		
		InfoLabel.text = "";
		
		FolderBrowserDialog dialog = new FolderBrowserDialog();
		

		// ShowDialog blocks until the dialog closes; on cancel no check or unlock runs, though the
		// info text is already cleared.
		if(dialog.ShowDialog() == DialogResult.OK)
		{
			DirectoryInfo d = new DirectoryInfo(dialog.SelectedPath);

			// Walks every subfolder it can read; a large folder can take a long time.
			FileInfo[] info = GetReadableFiles(d).ToArray();
			
			// Contains matches anywhere in the name, so a name such as setup.exe.config counts as
			// .exe. The first match decides, and only one check runs: a folder whose first match
			// is a .cda never runs the executable check.
			for(int i = 0; i < info.Length; i++)
			{
				if(info[i].Name.Contains(".exe") == true)
				{
					ChkGameDir(info);
					break;
				}
				else
				if(info[i].Name.Contains(".cda") == true)
				{
					ChkAudioDisk(info);
					break;
				}
				else
				if((info[i].Name.Contains(".mp3") == true) || (info[i].Name.Contains(".ogg") == true))
				{
					ChkDDData(info);
					break;
				}
			}
			
			bool is_sound = false;
			
			// Counts from the CD set and the download set don't add up, so two of each is not
			// enough.
			if((is_ls_cd >= 3) || (is_ls_dl >= 3))
			{
				cGameMgr.Instance.OpenLSChara();
				InfoLabel.text += "電車でＤ LightningStageの車両が追加されました！\n";
				is_sound = true;
			}
			
			// BS needs four CD matches or five download matches.
			if((is_bs_cd >= 4) || (is_bs_dl >= 5))
			{
				cGameMgr.Instance.OpenBSChara();
				InfoLabel.text += "電車でＤ BurningStageの車両が追加されました！\n";
				is_sound = true;
			}
			
			if(cdda.Count > 0)
			{
				// A negative id means the track list matched no known disc.
				int id = cGameMgr.Instance.SearchCDData(cdda);
				
				if(id >= 0)
				{
					cGameMgr.Instance.OpenAudioCD(id);
					InfoLabel.text += cGameMgr.Instance.GetCDString(id) + "\nのＢＧＭが追加されました！\n";
					is_sound = true;
				}
			}
			
			
			// Music-file results open fixed CD ids: 0, 1, 14 and 15. The CS case shows only the
			// vehicle message, not a CD title.
			if(is_dd_ls_audio == true)
			{
				cGameMgr.Instance.OpenAudioCD(0);
				
				InfoLabel.text += cGameMgr.Instance.GetCDString(0) + "\nのＢＧＭが追加されました！\n";
				is_sound = true;
			}
			
			if(is_dd_bs_audio == true)
			{
				cGameMgr.Instance.OpenAudioCD(1);
				
				InfoLabel.text += cGameMgr.Instance.GetCDString(1) + "\nのＢＧＭが追加されました！\n";
				is_sound = true;
			}
			
			if(is_dd_cs_audio == true)
			{
				cGameMgr.Instance.OpenAudioCD(14);
				
				InfoLabel.text += "オマケで電車でＤ ClimaxStageの車両が全て使用できるようになりました！\n";
				is_sound = true;
			}
			
			// This flag adds both a CD title and the CS vehicle note.
			if(is_dd_rs_audio == true)
			{
				cGameMgr.Instance.OpenAudioCD(15);
			
				InfoLabel.text += cGameMgr.Instance.GetCDString(15) + "\nのＢＧＭが追加されました！\n";
				
				InfoLabel.text += "オマケで電車でＤ ClimaxStageの車両が全て使用できるようになりました！\n";
				is_sound = true;
			}
			
			if(is_sound == true)
			{
				// One sound plays however many unlocks happened.
				cGameMgr.Instance.SoundMgr.SE_Player.PlayOneShot(Hone);
			}
			
			// New unlocks flash.
			UpdateUseIcon();
		}
	}
	
	/// <summary>
	/// Files of the folder and of every subfolder under it; a folder that cannot be read is skipped.
	/// </summary>
	List<FileInfo> GetReadableFiles(DirectoryInfo d)
	{
		List<FileInfo> files = new List<FileInfo>();
		
		try
		{
			// Files of this folder come first, then each subfolder's files, depth-first.
			files.AddRange(d.GetFiles("*.*"));
			
			foreach(DirectoryInfo sub in d.GetDirectories())
			{
				// Each nested call catches its own access error, so a denied subfolder drops only
				// its own files.
				files.AddRange(GetReadableFiles(sub));
			}
		}
		catch(System.UnauthorizedAccessException)
		{
		}
		
		return files;
	}
	
	void ChkGameDir(FileInfo[] info)
	{
		// The counters restart here, so only the files of this call count.
		is_ls_cd = 0;
		is_bs_cd = 0;
		
		is_ls_dl = 0;
		is_bs_dl = 0;
		
		for(int i = 0; i < info.Length; i++)
		{
			// An executable counts only if its exact length in bytes matches a listed size;
			// nothing in the name is checked except that it contains .exe.
			if(info[i].Name.Contains(".exe") == true)
			{
				//電車でＤ LS CD / 電車でＤ ＬｉｇｈｔｎｉｎｇＳｔａｇｅ!
				if((info[i].Length == 413184) || (info[i].Length == 1412608))
				{
					is_ls_cd++;
				}
				//電車でＤ Electrify Disc LS
				else
				if(info[i].Length == 1526784)
				{
					is_ls_dl++;
				}
				//電車でＤ BurningStage!
				else
				if(info[i].Length == 1511424)
				{
					is_bs_cd++;
				}
				//電車でＤ ElectroParade DL BS
				else
				if(info[i].Length == 2209280)
				{
					is_bs_dl++;
				}
			}
			else
			if(info[i].Name.Contains(".Pack") == true)
			{
				//LS1
				if(info[i].Length == 350228659)
				{
					is_ls_cd++;
				}
				//LS2: DL
				else
				if(info[i].Length == 365564062 || info[i].Length == 568758322)
				{
					is_ls_dl++;
				}
				//BS2: DL / BS3: CD
				else
				if(info[i].Length == 273011543 || info[i].Length == 187702956 || info[i].Length == 113054909 || info[i].Length == 91632512)
				{
					// A BS pack match raises both counters, so four such files meet the CD rule
					// before the five the download rule needs.
					is_bs_dl++;
					is_bs_cd++;
				}
			}
		}
	}
	
	void ChkAudioDisk(FileInfo[] info)
	{
		cdda.Clear();
		
		for(int i = 0; i < info.Length; i++)
		{
			if(info[i].Name.Contains(".cda") == true)
			{
				FileStream fs = File.OpenRead(info[i].FullName);
				
				CDDA _cdda = new CDDA();
				
				// The byte at offset 22 is taken as the track number.
				fs.Seek(22, SeekOrigin.Begin);
				
				_cdda.track = fs.ReadByte();
				
				fs.Seek(41, SeekOrigin.Begin);
				
				int _s = fs.ReadByte();
				
				// Byte 41 holds the seconds and byte 42 the minutes, giving a length in seconds.
				int _m = fs.ReadByte() * 60;
				
				// 3 minutes and 25 seconds give 180 + 25 = 205. A file shorter than 43 bytes makes
				// ReadByte return -1, so the time can be negative.
				_cdda.time = _m + _s;
				
				fs.Close();
				
				cdda.Add(_cdda);
			}
		}
	}
	
	void ChkDDData(FileInfo[] info)
	{
		is_dd_ls_audio = false;
		
		is_dd_bs_audio = false;
		
		is_dd_cs_audio = false;
		
		is_dd_rs_audio = false;
		
		bool is_chk = false;
		
		for(int i = 0; i < info.Length; i++)
		{
			if((info[i].Name.Contains(".mp3") == true) || (info[i].Name.Contains(".ogg") == true))
			{
				// SearchDDData runs for every music file, and is_chk only records whether any call
				// returned true.
				if(cGameMgr.Instance.SearchDDData(info[i]) == true)
				{
					is_chk = true;
				}
			}
		}
		
		if(is_chk == true)
		{
			ChkDDData();
		}
	}
	
	void ChkDDData()
	{
		int id = cGameMgr.Instance.ChkDDData();
		
		if(id < 0)
		{
			return;
		}
		
		switch(id)
		{
		//CS
		case 0:
			// Id 0 turns on the LS, BS and CS flags together.
			is_dd_ls_audio = true;
			is_dd_bs_audio = true;
			is_dd_cs_audio = true;
			break;
		
		//LS
		case 1:
			is_dd_ls_audio = true;
			break;
		
		//BS
		case 2:
			is_dd_bs_audio = true;
			break;
		
		//CS
		case 3:
			is_dd_cs_audio = true;
			break;
		
		//リズのおまけ
		case 4:
			is_dd_rs_audio = true;
			break;
		}
		
		// The method calls itself until the manager returns a negative id. Flags set earlier stay
		// set, so several ids can combine.
		ChkDDData();
	}
	
}
