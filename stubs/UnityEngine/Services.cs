// Stand-in for the Unity engine (UnityEngine), written for this project, not Unity's code:
// animator parameters, sound, links, saved preferences and resources. Nothing is played or opened:
// what the scripts ask for is kept, for the host to read.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		private readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		private readonly HashSet<string> triggers = new HashSet<string>();

		public void SetInteger(string name, int value)
		{
			integers[name] = value;
		}

		public int GetInteger(string name)
		{
			int value;
			integers.TryGetValue(name, out value);
			return value;
		}

		public void SetTrigger(string name)
		{
			triggers.Add(name);
		}

		// A trigger reads back as a bool that is true once set, as in Unity.
		public bool GetBool(string name)
		{
			return triggers.Contains(name);
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public static AudioClip lastPlayedClip { get; internal set; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			lastPlayedClip = clip;
		}
	}

	public static class Application
	{
		public static string lastOpenedURL { get; internal set; }

		public static void OpenURL(string url)
		{
			lastOpenedURL = url;
		}
	}

	// Ints kept in memory; Save writes them to a file that the next start reads back.
	public static class PlayerPrefs
	{
		private static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		private static readonly Dictionary<string, int> values = Read();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values)
			{
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(file, lines);
		}

		internal static void Clear()
		{
			values.Clear();
			File.Delete(file);
		}

		private static Dictionary<string, int> Read()
		{
			Dictionary<string, int> saved = new Dictionary<string, int>();
			if (File.Exists(file))
			{
				foreach (string line in File.ReadAllLines(file))
				{
					string[] pair = line.Split('=');
					saved[pair[0]] = int.Parse(pair[1]);
				}
			}
			return saved;
		}
	}

	public static class Resources
	{
		private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		// For the host: the asset leaves the scene and gets no more messages.
		public static void Add(string path, Object asset)
		{
			GameObject gameObject = asset as GameObject;
			if (gameObject != null)
			{
				gameObject.transform.SetParent(null);
				gameObject.isAsset = true;
			}
			assets[path] = asset;
		}

		public static Object Load(string path)
		{
			Object asset;
			assets.TryGetValue(path, out asset);
			return asset;
		}

		internal static void Clear()
		{
			assets.Clear();
		}
	}
}
