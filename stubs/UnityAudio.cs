// Stand-in for Unity's audio and resource loading. AudioSource stands in for the sound device: it
// prints a line for each Play, Stop and PlayOneShot, and Engine.Frame moves its clock on.
using System;
using System.IO;

namespace UnityEngine
{
	public enum AudioDataLoadState
	{
		Unloaded,
		Loaded,
	}
	
	public class AudioClip : Object
	{
		public float length;
		
		public AudioDataLoadState loadState = AudioDataLoadState.Loaded;
		
		public bool UnloadAudioData()
		{
			loadState = AudioDataLoadState.Unloaded;
			
			return true;
		}
	}
	
	public class TextAsset : Object
	{
		public string text;
	}
	
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		
		public bool loop;
		
		public float time;
		
		public float volume = 1.0f;
		
		public bool isPlaying;
		
		public void Play()
		{
			Console.WriteLine(name + ": Play " + ((clip == null) ? "(none)" : clip.name));
			
			isPlaying = (clip != null);
		}
		
		public void Stop()
		{
			Console.WriteLine(name + ": Stop " + ((clip == null) ? "(none)" : clip.name));
			
			isPlaying = false;
			time = 0.0f;
		}
		
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine(name + ": PlayOneShot " + clip.name);
		}
		
		internal void Advance(float dt)
		{
			if(isPlaying == false)
			{
				return;
			}
			
			time += dt;
			
			if(time >= clip.length)
			{
				if(loop == true)
				{
					time -= clip.length;
				}
				else
				{
					Stop();
				}
			}
		}
	}
	
	public static class Resources
	{
		// Reads Resources/<path>.wav (AudioClip) or Resources/<path>.txt (TextAsset) beside the program.
		public static T Load<T>(string path) where T : Object
		{
			bool is_clip = (typeof(T) == typeof(AudioClip));
			
			string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", path + (is_clip ? ".wav" : ".txt"));
			
			if(File.Exists(file) == false)
			{
				return null;
			}
			
			if(is_clip == false)
			{
				return (T)(Object)new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
			}
			
			// The length comes from the 44-byte WAV header: data size / bytes per second.
			byte[] head = new byte[44];
			
			using(FileStream fs = File.OpenRead(file))
			{
				fs.Read(head, 0, 44);
			}
			
			return (T)(Object)new AudioClip { name = Path.GetFileName(path), length = (float)BitConverter.ToInt32(head, 40) / BitConverter.ToInt32(head, 28) };
		}
	}
}
