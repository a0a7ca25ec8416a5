// Stand-in for UnityEngine's Resources (no engine here): assets registered by code, else Resources/<path>.json
// beside the program read into a new asset of the asked type.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json.Nodes;

namespace UnityEngine
{
	public static class Resources
	{
		private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static bool loadingAsset;

		public static void Register(string path, Object asset) { assets[path] = asset; }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		/// <summary>A Component type gives a prefab asset: a GameObject outside the scene, named after the file.</summary>
		public static Object Load(string path, Type type)
		{
			if (assets.TryGetValue(path, out Object known)) return known;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if (!File.Exists(file)) return null;
			string text = File.ReadAllText(file);
			Object asset;
			if (type == typeof(TextAsset))
			{
				asset = new TextAsset(text);
			}
			else if (typeof(Component).IsAssignableFrom(type))
			{
				bool wasLoading = loadingAsset;
				loadingAsset = true;
				asset = new GameObject().AddComponent(type);
				loadingAsset = wasLoading;
			}
			else
			{
				asset = (Object)Activator.CreateInstance(type, true);
			}
			asset.name = Path.GetFileName(path);
			assets[path] = asset;
			if (!(asset is TextAsset)) Serializer.Fill(asset, JsonNode.Parse(text));
			return asset;
		}

		public static Object GetBuiltinResource(Type type, string path)
		{
			string key = "builtin:" + path;
			if (!assets.TryGetValue(key, out Object asset))
			{
				asset = (Object)Activator.CreateInstance(type, true);
				asset.name = Path.GetFileNameWithoutExtension(path);
				assets[key] = asset;
			}
			return asset;
		}

		internal static void Clear() { assets.Clear(); }
	}
}
