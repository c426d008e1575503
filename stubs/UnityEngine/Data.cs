// Stand-in for Unity's data and platform services (Application, Debug, PlayerPrefs, Resources,
// JsonUtility, WWW) and its serialization attributes: only what the game's scripts and the start use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>
		/// Fixed at true here, where Unity reports whether the player actually runs on a handheld
		/// platform.
		/// </summary>
		public static bool isMobilePlatform { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static string loadedLevelName { get { return SceneManager.GetActiveScene().name; } }

		/// <summary>
		/// PERSISTENT_DATA_PATH, else ./PersistentData.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Path.GetFullPath(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? "PersistentData");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
		public static void LoadLevel(int index) { SceneManager.LoadScene(index); }

		/// <summary>
		/// Only prints the URL, where Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			// Only raises a flag for the host loop, where Unity shuts the player down.
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	/// <summary>
	/// Kept in PlayerPrefs.json in persistentDataPath, written on every change.
	/// </summary>
	public static class PlayerPrefs
	{
		static string loadedFrom;
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
				if (values == null || loadedFrom != file)
				{
					loadedFrom = file;
					values = File.Exists(file) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(file)) : new Dictionary<string, object>();
				}
				return values;
			}
		}

		internal static void Forget() { values = null; }

		static object Get(string key) { object value; return Values.TryGetValue(key, out value) ? value : null; }

		static void Set(string key, object value) { Values[key] = value; Save(); }

		public static int GetInt(string key, int defaultValue = 0) { object v = Get(key); return v is long || v is int ? Convert.ToInt32(v) : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v = Get(key); return v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }

		public static void Save()
		{
			File.WriteAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"), JsonConvert.SerializeObject(Values));
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>
		/// Reads Resources/&lt;path&gt;.* beside the assembly; null when there is none.
		/// </summary>
		public static T Load<T>(string path) where T : Object
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			// Any type other than TextAsset gives null here, even when a file matches, where Unity
			// also loads textures, prefabs and other assets.
			if (file == null || typeof(T) != typeof(TextAsset)) return null;
			return (T)(Object)new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
		}
	}

	/// <summary>
	/// Public fields and private [SerializeField] fields, as Unity serializes them; no properties.
	/// </summary>
	public static class JsonUtility
	{
		class FieldsOnly : DefaultContractResolver
		{
			protected override List<MemberInfo> GetSerializableMembers(Type objectType)
			{
				List<MemberInfo> members = new List<MemberInfo>();
				for (Type t = objectType; t != null && t != typeof(object); t = t.BaseType)
				{
					foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsDefined(typeof(NonSerializedAttribute))) members.Add(field);
					}
				}
				return members;
			}

			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				JsonProperty property = base.CreateProperty(member, memberSerialization);
				property.Readable = property.Writable = true;
				return property;
			}
		}

		static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new FieldsOnly() };

		/// <summary>
		/// Neither ToJson nor FromJson here calls OnBeforeSerialize or OnAfterDeserialize on
		/// objects that implement ISerializationCallbackReceiver, as Unity's JsonUtility does.
		/// </summary>
		public static string ToJson(object obj) { return JsonConvert.SerializeObject(obj, settings); }
		public static T FromJson<T>(string json) { return JsonConvert.DeserializeObject<T>(json, settings); }
		public static object FromJson(string json, Type type) { return JsonConvert.DeserializeObject(json, type, settings); }
	}

	/// <summary>
	/// file:// URLs and paths without a scheme (relative to the assembly's folder) are read at once;
	/// http(s) in the background.
	/// </summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();

		public readonly string url;
		public string error;
		byte[] data;
		volatile bool done;

		public WWW(string url)
		{
			this.url = url;
			if (url.StartsWith("http://") || url.StartsWith("https://"))
			{
				client.GetByteArrayAsync(url).ContinueWith(task =>
				{
					if (task.IsFaulted) error = task.Exception.GetBaseException().Message;
					else data = task.Result;
					done = true;
				});
				return;
			}
			try
			{
				string path = url.StartsWith("file://") ? new Uri(url).LocalPath : Path.Combine(AppContext.BaseDirectory, url);
				data = File.ReadAllBytes(path);
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			done = true;
		}

		public bool isDone { get { return done; } }
		public byte[] bytes { get { return data ?? new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		/// <summary>
		/// Size from the PNG header; anything else gives Unity's 8x8 error texture.
		/// </summary>
		public Texture2D texture
		{
			get
			{
				byte[] b = bytes;
				bool png = b.Length >= 24 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
				// JPEG data also gives the 8x8 texture here, where Unity decodes JPEG as well as
				// PNG.
				Texture2D result = png ? new Texture2D(BigEndian(b, 16), BigEndian(b, 20)) : new Texture2D(8, 8);
				result.name = Path.GetFileName(url);
				return result;
			}
		}

		static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	public interface ISerializationCallbackReceiver
	{
		void OnBeforeSerialize();
		void OnAfterDeserialize();
	}
}
