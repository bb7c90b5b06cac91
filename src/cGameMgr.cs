using UnityEngine;
using System;
using System.IO;
using System.Linq;
using System.Globalization;
using System.Collections.Generic;

/// <summary>
/// Keeps the save data, the sound manager and the screen fade, and knows the discs and downloads
/// that unlock vehicles and music.
/// </summary>
public class cGameMgr : SingletonMonoBehaviour<cGameMgr>
{
	/// <summary>
	/// One disc of the disc list: its id, its title and its track lengths in seconds, in track order.
	/// </summary>
	public class CDData
	{
		public int id;
		public string title;
		public List<int> time = new List<int>();
	}
	
	const string SaveFile = "SaveData.dat";
	
	public cSoundMgr SoundMgr;
	
	public cSaveData mSaveData = new cSaveData();
	
	public FadeEntity Fade;
	
	public event Action<string, BGM> LoadBGMComp;
	
	// The real discs' track lengths and the downloads' file sizes are not known here, so these lists
	// ship empty, and a disc or set with no figures never matches.
	public List<CDData> CDList = new List<CDData>
	{
		new CDData { id = 0, title = "LS SOUND TRACK" },
		new CDData { id = 1, title = "BS SOUND TRACK" },
		new CDData { id = 14, title = "CS SOUND TRACK" },
		new CDData { id = 15, title = "BONUS SOUND TRACK" },
	};
	
	// Ids 0 to 4: the whole CS set, LS, BS, CS, the bonus.
	public List<long>[] DDList = { new List<long>(), new List<long>(), new List<long>(), new List<long>(), new List<long>() };
	
	List<long> mDDFound = new List<long>();
	
	List<int> mDDDone = new List<int>();
	
	static readonly Define.eOrg[] LSChara = { Define.eOrg.eOrg_8200, Define.eOrg.eOrg_Arban21000R, Define.eOrg.eOrg_800, Define.eOrg.eOrg_7001, Define.eOrg.eOrg_86, Define.eOrg.eOrg_Deki };
	
	static readonly Define.eOrg[] BSChara = { Define.eOrg.eOrg_K8000, Define.eOrg.eOrg_8200, Define.eOrg.eOrg_Arban21000R, Define.eOrg.eOrg_8008, Define.eOrg.eOrg_2199, Define.eOrg.eOrg_21XX, Define.eOrg.eOrg_7001 };
	
	static readonly Define.eOrg[] CSChara = { Define.eOrg.eOrg_2800, Define.eOrg.eOrg_8200, Define.eOrg.eOrg_21XX, Define.eOrg.eOrg_JR2000, Define.eOrg.eOrg_Rapit };
	
	public float DeltaTime
	{
		get { return Time.deltaTime; }
	}
	
	void Awake()
	{
		// No file: nothing is unlocked.
		if(File.Exists(GetAppPath() + SaveFile) == true)
		{
			BinaryReader br = new BinaryReader(File.OpenRead(GetAppPath() + SaveFile));
			
			mSaveData.CharaFlg = br.ReadUInt32();
			mSaveData.OptionFlg = br.ReadUInt32();
			mSaveData.CDFlg = br.ReadUInt32();
			
			br.Close();
		}
		
		Fade.Init();
	}
	
	void Update()
	{
		Fade.FadeUpdate(DeltaTime);
	}
	
	void Save()
	{
		BinaryWriter bw = new BinaryWriter(File.Create(GetAppPath() + SaveFile));
		
		bw.Write(mSaveData.CharaFlg);
		bw.Write(mSaveData.OptionFlg);
		bw.Write(mSaveData.CDFlg);
		
		bw.Close();
	}
	
	/// <summary>
	/// The program's folder, ending with a separator.
	/// </summary>
	public string GetAppPath()
	{
		string path = AppDomain.CurrentDomain.BaseDirectory;
		
		return path.EndsWith(Path.DirectorySeparatorChar.ToString()) ? path : (path + Path.DirectorySeparatorChar);
	}
	
	public void FadeIn(float t)
	{
		Fade.FadeAlpha.Set(cInter.eInter.eFlat, 0.0f, t);
	}
	
	public void FadeOut(float t)
	{
		Fade.FadeAlpha.Set(cInter.eInter.eFlat, 1.0f, t);
	}
	
	/// <summary>
	/// Resources/BGM/name.wav is the loop and Resources/BGM/name.txt its table: Title,StartTime,LoopTime,EndTime.
	/// </summary>
	public void LoadStartBGM(string name)
	{
		BGM bgm = new BGM();
		
		bgm.loop = Resources.Load<AudioClip>("BGM/" + name);
		
		TextAsset table = Resources.Load<TextAsset>("BGM/" + name);
		
		if(table != null)
		{
			string[] s = table.text.Trim().Split(',');
			
			bgm.sound_table = new SoundTable();
			bgm.sound_table.Title = s[0];
			bgm.sound_table.StartTime = float.Parse(s[1], CultureInfo.InvariantCulture);
			bgm.sound_table.LoopTime = float.Parse(s[2], CultureInfo.InvariantCulture);
			bgm.sound_table.EndTime = float.Parse(s[3], CultureInfo.InvariantCulture);
		}
		
		if(LoadBGMComp != null)
		{
			LoadBGMComp(name, bgm);
		}
	}
	
	public void SetRotY(Transform t, cListInter rot)
	{
		Vector3 angle = t.localEulerAngles;
		
		angle.y = rot.Get();
		
		t.localEulerAngles = angle;
	}
	
	void OpenChara(Define.eOrg[] list)
	{
		foreach(Define.eOrg org in list)
		{
			mSaveData.CharaFlg |= (1u << (int)org);
		}
	}
	
	public void OpenLSChara()
	{
		OpenChara(LSChara);
		Save();
	}
	
	public void OpenBSChara()
	{
		OpenChara(BSChara);
		Save();
	}
	
	public string GetCDString(int id)
	{
		return CDList.Find(cd => cd.id == id).title;
	}
	
	public void OpenAudioCD(int id)
	{
		mSaveData.CDFlg |= (1u << id);
		
		switch(id)
		{
		case 0:
			mSaveData.OptionFlg |= Define.GO_MUSIC_LS;
			break;
			
		case 1:
			mSaveData.OptionFlg |= Define.GO_MUSIC_BS;
			break;
			
		case 14:
			mSaveData.OptionFlg |= Define.GO_MUSIC_CS;
			OpenChara(CSChara);
			break;
			
		case 15:
			OpenChara(CSChara);
			break;
		}
		
		Save();
	}
	
	/// <summary>
	/// The id of the disc whose track lengths are the scanned ones in track order; -1 when none is.
	/// </summary>
	public int SearchCDData(List<CDDA> cdda)
	{
		List<int> time = cdda.OrderBy(t => t.track).Select(t => t.time).ToList();
		
		CDData cd = CDList.Find(c => c.time.SequenceEqual(time));
		
		return (cd == null) ? -1 : cd.id;
	}
	
	public bool SearchDDData(FileInfo info)
	{
		if(DDList.Any(set => set.Contains(info.Length)) == true)
		{
			mDDFound.Add(info.Length);
			
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Each call answers one more set whose sizes have all been found; -1 ends the run and forgets
	/// what was found.
	/// </summary>
	public int ChkDDData()
	{
		for(int i = 0; i < DDList.Length; i++)
		{
			if((DDList[i].Count > 0) && (mDDDone.Contains(i) == false) && DDList[i].All(mDDFound.Contains))
			{
				mDDDone.Add(i);
				
				return i;
			}
		}
		
		mDDFound.Clear();
		mDDDone.Clear();
		
		return -1;
	}
}
