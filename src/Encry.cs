/*
 * Writes PatchSubNNN.dat into the application folder. The file holds a 16-byte ASCII header naming
 * the version, one random key byte and seven random filler bytes. After them comes the application
 * path in Shift_JIS: first its length, then each byte turned into 0xFF minus (byte + key). Save,
 * tied to the button attribute on _save, writes the file for Ver.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class Encry : MonoBehaviour
{
	public int Ver;
	
	public string from_path;
	
	[Button("Save", "保存")]
	public int _save;
	
	public int Ana;
	
	public string out_path;
	
	public void Save()
	{
		SavePatchData(this.Ver);
	}
	
	public bool SavePatchData(int ver)
	{
		// ToString("D3") pads the version to three digits, so 7 gives PatchSub007.dat.
		string file_path = cGameMgr.Instance.GetAppPath() + "PatchSub" + ver.ToString("D3") + ".dat";

		FileStream fs = File.Create(file_path);
		
		BinaryWriter bw = new BinaryWriter(fs, System.Text.Encoding.ASCII );
		
		string str = "DEN3_PATCH" + ver.ToString("D3");
		
		// The header is padded with zeros to 16 bytes; to_byte keeps every character if the string
		// is longer.
		byte[] head = to_byte(str, 16);
		
		bw.Write(head);
		
		//解析バイト
		byte ana = (byte)Random.Range(3, 250);
		
		bw.Write(ana);
		
		byte[] buf = new byte[7];
		
		for(int i = 0; i < 7; i++)
		{
			buf[i] = (byte)Random.Range(3, 250);
		}
		
		bw.Write(buf);
		
		this.WriteEncryPath(bw, ana);
		
		bw.Flush();	
		
		bw.Close();	
		
		fs.Close();
		
		return true;
	}
	
	public void WriteEncryPath(BinaryWriter bw, byte ana)
	{
		//パス取得
		string path = cGameMgr.Instance.GetAppPath();
		
		byte[] s_path = Encry.ToShiftJis(path);
		
		if(s_path != null)
		{
			// BinaryWriter writes the int length as four little-endian bytes, before the encoded
			// bytes.
			bw.Write(s_path.Length);
			
			bw.Write(_Encry(s_path, ana));
		}
	}
	
	byte[] to_byte(string str, int size)
	{
		return to_byte(str.ToCharArray(), size);
	}
	
	byte[] to_byte(char[] _str, int size)
	{
		if(_str.Length > size)
		{
			size = _str.Length;
		}
		
		byte[] _buf = new byte[size];
		
		for(int i = 0; i < size; i++)
		{
			if(i >= _str.Length)
			{
				break;
			}
			
			// Each char is cut to its low byte, so only ASCII text keeps its value.
			_buf[i] = (byte)_str[i];
		}
			
		return _buf;
	}
	
	public static byte[] ToShiftJis(string unicodeStrings)
	{
		
		Encoding inCode = Encoding.Unicode;
		
		byte[] inBytes = inCode.GetBytes( unicodeStrings );
		
		Encoding outCode = Encoding.GetEncoding("shift_jis");
		
		return Encoding.Convert(inCode, outCode, inBytes);
	}
	
	byte[] _Encry(byte[] p, byte analysis)
	{
		List<byte> buf = new List<byte>();
		
		for(int i = 0; i < p.Length; i++)
		{
			// The sum wraps modulo 256 before the subtraction. With key 10, 65 becomes 255 - 75 =
			// 180; 250 becomes 255 - 4 = 251.
			buf.Add((byte)(0xff - (byte)(p[i] + analysis)));
		}
		
		return buf.ToArray();
	}
}
