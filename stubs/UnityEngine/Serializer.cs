// Stand-in for Unity's serializer (no engine here): the field rules that Instantiate, JsonUtility and the Resources
// files share, and the hierarchy clone behind Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
	internal static class Serializer
	{
		private static readonly object NotCopied = new object();

		/// <summary>Public or [SerializeField] instance fields that are not [NonSerialized], readonly or delegates.</summary>
		internal static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Object) && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly
						&& !typeof(Delegate).IsAssignableFrom(f.FieldType))
					{
						yield return f;
					}
				}
			}
		}

		private static bool IsPlainSerializable(Type t)
		{
			return t.IsValueType || (t.IsDefined(typeof(SerializableAttribute), false) && !typeof(IEnumerable).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t));
		}

		private static bool IsList(Type t)
		{
			return t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>));
		}

		private static Type ElementType(Type t) { return t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0]; }

		private static void CopyFields(object source, object target, Dictionary<Object, Object> map)
		{
			(source as ISerializationCallbackReceiver)?.OnBeforeSerialize();
			foreach (FieldInfo f in Fields(target.GetType()))
			{
				object value = Copy(f.GetValue(source), map);
				if (value != NotCopied) f.SetValue(target, value);
			}
			(target as ISerializationCallbackReceiver)?.OnAfterDeserialize();
		}

		/// <summary>Object references are pointed at their clones; lists and serializable classes are copied deeply.</summary>
		private static object Copy(object value, Dictionary<Object, Object> map)
		{
			// A null field of a [Serializable] class type stays null here, where Unity's
			// serializer fills such a field with a new instance.
			if (value == null || value is string) return value;
			if (value is Object o) return map != null && map.TryGetValue(o, out Object mapped) ? mapped : o;
			Type type = value.GetType();
			if (type.IsPrimitive || type.IsEnum) return value;
			if (IsList(type))
			{
				IList source = (IList)value;
				IList list = type.IsArray ? Array.CreateInstance(type.GetElementType(), source.Count) : (IList)Activator.CreateInstance(type);
				for (int i = 0; i < source.Count; i++)
				{
					object item = Copy(source[i], map);
					if (type.IsArray) list[i] = item == NotCopied ? null : item;
					else list.Add(item == NotCopied ? null : item);
				}
				return list;
			}
			if (!IsPlainSerializable(type)) return NotCopied;
			object copy = type.IsValueType ? value : Activator.CreateInstance(type, true);
			CopyFields(value, copy, map);
			return copy;
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject sourceRoot = original as GameObject ?? (original as Component)?.gameObject;
			if (sourceRoot == null)
			{
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, copy, null);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = CloneObject(sourceRoot, null, map);
			foreach (KeyValuePair<Object, Object> pair in map.ToArray())
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, map);
					if (pair.Key is Behaviour b) ((Behaviour)pair.Value).isEnabled = b.isEnabled;
				}
			}
			clone.name = sourceRoot.name + "(Clone)";
			clone.transform.localPosition = position ?? sourceRoot.transform.position;
			clone.transform.localRotation = rotation ?? sourceRoot.transform.rotation;
			foreach (GameObject go in clone.Hierarchy(false).ToArray())
			{
				foreach (Component c in go.components.ToArray())
				{
					if (Engine.deferredWake != null) Engine.deferredWake.Add(c);
					else if (!c.destroyed) Engine.Wake(c);
				}
			}
			return original is GameObject ? clone : map[original];
		}

		private static GameObject CloneObject(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			Transform from = source.transform;
			GameObject go = new GameObject(source.name, from is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			go.tag = source.tag;
			go.layer = source.layer;
			go.SetActiveSilently(source.activeSelf);
			Transform to = go.transform;
			to.localPosition = from.localPosition;
			to.localScale = from.localScale;
			to.localRotation = from.localRotation;
			if (from is RectTransform fromRect)
			{
				RectTransform toRect = (RectTransform)to;
				toRect.rect = fromRect.rect;
				toRect.offsetMin = fromRect.offsetMin;
				toRect.offsetMax = fromRect.offsetMax;
			}
			if (parent != null)
			{
				to.parentTransform = parent;
				parent.children.Add(to);
			}
			map[source] = go;
			map[from] = to;
			foreach (Component component in source.components.Skip(1))
			{
				Component copy = (Component)Activator.CreateInstance(component.GetType(), true);
				Engine.Attach(go, copy);
				map[component] = copy;
			}
			foreach (Transform child in from) CloneObject(child.gameObject, to, map);
			return go;
		}

		internal static JsonNode ToNode(object value)
		{
			if (value == null || value is Object) return null;
			// A string, bool or number handed straight to ToJson becomes a bare JSON value here.
			// Unity's ToJson serializes only the fields of what it is given, so it writes an empty
			// object for such values.
			if (value is string || value is bool || value.GetType().IsPrimitive) return JsonSerializer.SerializeToNode(value);
			Type type = value.GetType();
			if (type.IsEnum) return JsonValue.Create(Convert.ToInt64(value));
			if (IsList(type)) return new JsonArray(((IList)value).Cast<object>().Select(ToNode).ToArray());
			(value as ISerializationCallbackReceiver)?.OnBeforeSerialize();
			JsonObject node = new JsonObject();
			foreach (FieldInfo f in Fields(type))
			{
				object field = f.GetValue(value);
				if (!(field is Object) && (field == null || IsList(field.GetType()) || field.GetType().IsPrimitive || field is string
					|| field.GetType().IsEnum || IsPlainSerializable(field.GetType())))
				{
					node[f.Name] = ToNode(field);
				}
			}
			return node;
		}

		/// <summary>Sets the fields the node names; an Object field given as a string is the asset at that path.</summary>
		internal static void Fill(object target, JsonNode node)
		{
			foreach (FieldInfo f in Fields(target.GetType()))
			{
				if (node is JsonObject obj && obj.TryGetPropertyValue(f.Name, out JsonNode value))
				{
					f.SetValue(target, FromNode(value, f.FieldType, f.GetValue(target)));
				}
			}
			(target as ISerializationCallbackReceiver)?.OnAfterDeserialize();
		}

		private static object FromNode(JsonNode node, Type type, object current)
		{
			if (node == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (typeof(Object).IsAssignableFrom(type))
			{
				return node.GetValueKind() == JsonValueKind.String ? Resources.Load(node.GetValue<string>(), type) : null;
			}
			if (type.IsEnum)
			{
				return node.GetValueKind() == JsonValueKind.String ? Enum.Parse(type, node.GetValue<string>()) : Enum.ToObject(type, node.GetValue<long>());
			}
			if (type == typeof(string) || type.IsPrimitive) return node.Deserialize(type);
			if (IsList(type))
			{
				Type element = ElementType(type);
				object[] items = ((JsonArray)node).Select(n => FromNode(n, element, null)).ToArray();
				IList list = type.IsArray ? Array.CreateInstance(element, items.Length) : (IList)Activator.CreateInstance(type);
				for (int i = 0; i < items.Length; i++)
				{
					if (type.IsArray) list[i] = items[i];
					else list.Add(items[i]);
				}
				return list;
			}
			object result = current ?? Activator.CreateInstance(type, true);
			Fill(result, node);
			return result;
		}
	}

	public static class JsonUtility
	{
		public static string ToJson(object obj) { return ToJson(obj, false); }

		public static string ToJson(object obj, bool prettyPrint)
		{
			return Serializer.ToNode(obj).ToJsonString(new JsonSerializerOptions { WriteIndented = prettyPrint });
		}

		public static T FromJson<T>(string json)
		{
			// Any type is created here, Object subclasses included. Unity's FromJson rejects
			// MonoBehaviour and ScriptableObject types, which need FromJsonOverwrite instead.
			object result = Activator.CreateInstance(typeof(T), true);
			FromJsonOverwrite(json, result);
			return (T)result;
		}

		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			Serializer.Fill(objectToOverwrite, JsonNode.Parse(json));
		}
	}
}
