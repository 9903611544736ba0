// Stand-in for the Unity engine's services: assets from Resources, saved preferences, links, touch
// input and sign-in. Sign-in is a service that can't be had here: it always answers no.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
	}

	public static class Resources
	{
		/// <summary>
		/// Reads Resources/path.json beside the program: "script" names the asset's class, and the
		/// other members fill its public fields.
		/// </summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if (!File.Exists(file))
				return null;
			string json = File.ReadAllText(file);
			string script = JsonDocument.Parse(json).RootElement.GetProperty("script").GetString();
			Type type = null;
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
				type = type ?? assembly.GetType(script);
			var asset = (Object)JsonSerializer.Deserialize(json, type, new JsonSerializerOptions { IncludeFields = true });
			asset.name = path;
			return asset;
		}
	}

	/// <summary>Kept in PlayerPrefs.json in the working directory, so a second run reads what the first saved.</summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.json";

		static Dictionary<string, string> Read()
		{
			return File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
		}

		static void Write(string key, string value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value;
			File.WriteAllText(file, JsonSerializer.Serialize(prefs));
		}

		public static bool HasKey(string key)
		{
			return Read().ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return Read().TryGetValue(key, out string value) ? int.Parse(value) : 0;
		}

		public static void SetInt(string key, int value)
		{
			Write(key, value.ToString());
		}

		public static string GetString(string key)
		{
			return Read().TryGetValue(key, out string value) ? value : string.Empty;
		}

		public static void SetString(string key, string value)
		{
			Write(key, value);
		}

		public static void DeleteAll()
		{
			File.Delete(file);
		}
	}

	public static class Application
	{
		/// <summary>There is no browser here: the address is printed.</summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>The touch screen is a device: the host sets the touches of the next frame.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	public class LocalUser
	{
		public void Authenticate(Action<bool> callback)
		{
			callback(false);
		}
	}

	public static class Social
	{
		public static LocalUser localUser = new LocalUser();
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class ContextMenu(string itemName) : Attribute;
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
	}
}
