/*
 * Constants shared across the game: a download location, a bundle extension, an in-game data
 * folder, option bit flags, and index enums for unlock sources, vehicles and stories. Each option
 * flag is a single bit of a uint, so flags combine with OR and are tested with AND. No flag uses
 * 0x2000.
 */
using UnityEngine;

public class Define
{
	
	public const string DL_URL = "http://downloads.example/d5/";
	
	public const string BundleExp = ".den";
	
	public const string InGamePath = "/InGameData/";
	

//---------- ゲームオプション -------------

	public const uint GAME_OPTION_NONE      = 0x00000000;
	
	public const uint GO_MABIKI             = 0x00000001; //乗客間引き
	
	public const uint GO_SCREEN_SMALL       = 0x00000002; //縮小
	
	public const uint GO_3D_SMALL           = 0x00000004; //３Ｄ簡易
	
	public const uint GO_NONE_FLEAR         = 0x00000008; //駅なし
	
	public const uint GO_800x600            = 0x00000010; //Window 800*600
	
	public const uint GO_MUSIC_CHANGE       = 0x00000020; //音源切り替え
	
	public const uint GO_LOW_TRACK          = 0x00000040; //最低限でランダム
	
	public const uint GO_MUSIC_LS           = 0x00000080;
	
	public const uint GO_MUSIC_BS           = 0x00000100;

//------------ ここから新ゲームオプション ---------------	
	
	public const uint GO_BG_OFF             = 0x00000200;
	
	public const uint GO_HDR_OFF            = 0x00000400;
	
	public const uint GO_FOG_OFF            = 0x00000800;
	
	public const uint GO_PTCL_OFF            = 0x00001000;
	
//------------ ここまで新ゲームオプション ---------------
	
	public const uint GO_MUSIC_SMOE1        = 0x00004000; //CSループ音源１はSM枠

	public const uint GO_1920                   = 0x00008000; //1920*1080Window
	
	public const uint GO_FPS 		            = 0x00010000; //FPS表示
	
	public const uint GO_MUSIC_EURO          = 0x00020000;
	
	public const uint GO_MUSIC_CS          = 0x00040000;
	

//----------- キャッシュ番号 -----------


	public enum eCAUSE
	{
		eCAUSE_LS_TAKARA = 0,
		eCAUSE_LS_KYOTO,
		eCAUSE_LS_KEISIN,
		
		eCAUSE_BS_K_HAN,
		eCAUSE_BS_KINTETSU_UP,
		eCAUSE_BS_KINTETSU_DOWN,
		eCAUSE_BS_TAKARA,
		eCAUSE_BS_KOUBE_SHORT,
		eCAUSE_BS_KOUBE,
		
		eCAUSE_CS_SHINTETSU,
		eCAUSE_CS_KOUBE,
		eCAUSE_CS_KQ,
		eCAUSE_CS_NARA,
		eCAUSE_CS_NANKAI,
		
		/// <summary>
		/// eCAUSE_MAX is 14, the count of the entries before it. eCAUSE_NONE follows it as 15.
		/// </summary>
		eCAUSE_MAX,
		eCAUSE_NONE
	}
	
	//車両名はこっち
	public enum eOrg
	{
		eOrg_2000 = 0,
		
		eOrg_2800,
		
		eOrg_8200,
		
		eOrg_9000,
		
		eOrg_21XX,
		
		eOrg_JR2000,
		
		eOrg_Rapit,
		
		eOrg_Old2000,
		eOrg_Old8200,
		
		eOrg_Arban21000R,
		
		eOrg_800,
		
		eOrg_7001,
		
		eOrg_K8000,
		
		eOrg_8008,
		
		eOrg_2199,
		
		eOrg_223,
		
		eOrg_2300,
		
		eOrg_86,
		
		eOrg_Deki,
		
		eOrg_Kei80,
		
		eOrg_SelMax,
		
		/// <summary>
		/// This entry shares the value 20 with eOrg_SelMax, and the entries after it go on from
		/// there: Yokohama is 21 and s500 is 22. A switch cannot list both names as separate cases.
		/// </summary>
		eOrg_s300 = eOrg_SelMax,//s300から
		
		eOrg_Yokohama,

		eOrg_s500,
	}


	public enum eSTORY
	{
		eSTORY_LS_8200 = 0,
		
		eSTORY_LS_PLUS,
		
		eSTORY_LS_UV,
		
		eSTORY_LS_800,
		
		eSTORY_LS_7001,
		
		eSTORY_BS_8000,
		
		eSTORY_BS_8200_UV,
		
		eSTORY_BS_8008,
		
		eSTORY_BS_2199,
		
		eSTORY_BS_21XX,
		
		eSTORY_BS_7001_21XX,
		
		eSTORY_CS_2800,
		
		eSTORY_CS_2800_8200,
		
		eSTORY_CS_21XX,
		
		eSTORY_CS_JR2000,
		
		eSTORY_CS_RP,
		
		eSTORY_LS_86,
		
		eSTORY_LS_DEKI,

		/// <summary>
		/// eSTORY_MAX is 18, the count of the stories above. NONE is -1, outside that range.
		/// </summary>
		eSTORY_MAX,
		
		eSTORY_NONE = -1,
	}
}
