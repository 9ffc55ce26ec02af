// Stand-in for the Unity engine: loading assets from JSON files in a Resources folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>Loads assets from "Resources/&lt;path&gt;.json" next to the running program.</summary>
	public static class Resources
	{
		/// <summary>Reads the JSON file into a new T; a missing Sprite gives a blank one, anything else missing gives null.</summary>
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			string assetName = Path.GetFileNameWithoutExtension(file);
			if (!File.Exists(file))
			{
				// A missing Sprite gives a new blank Sprite named after the last path segment in
				// this stub, unlike Unity, where Resources.Load returns null for any asset it
				// cannot find.
				if (typeof(T) == typeof(Sprite))
					return (T)(Object)new Sprite { name = assetName };
				return null;
			}
			T asset = (T)Activator.CreateInstance(typeof(T), true);
			using (JsonDocument document = JsonDocument.Parse(File.ReadAllText(file)))
			{
				if (document.RootElement.ValueKind != JsonValueKind.Object)
					throw new FormatException(file + ": the top level must be a JSON object.");
				FillFields(asset, document.RootElement);
			}
			asset.name = assetName;
			return asset;
		}

		static void FillFields(object target, JsonElement json)
		{
			Dictionary<string, FieldInfo> fields = new Dictionary<string, FieldInfo>();
			for (Type type = target.GetType(); type is not null && type != typeof(object); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), false);
					if (serialized && !field.IsInitOnly && !field.IsDefined(typeof(NonSerializedAttribute), false) && !fields.ContainsKey(field.Name))
						fields.Add(field.Name, field);
				}
			}
			foreach (JsonProperty property in json.EnumerateObject())
			{
				if (fields.TryGetValue(property.Name, out FieldInfo field) && TryRead(property.Value, field.FieldType, field.Name, out object value))
					field.SetValue(target, value);
			}
		}

		static bool TryRead(JsonElement json, Type type, string context, out object value)
		{
			value = null;
			try
			{
				if (json.ValueKind == JsonValueKind.Null)
					return !type.IsValueType;
				if (type == typeof(string))
					value = json.GetString();
				else if (type == typeof(bool))
					value = json.GetBoolean();
				else if (type.IsEnum)
					value = json.ValueKind == JsonValueKind.String ? Enum.Parse(type, json.GetString()) : Enum.ToObject(type, json.GetInt64());
				else if (type == typeof(int))
					value = json.GetInt32();
				else if (type == typeof(long))
					value = json.GetInt64();
				else if (type == typeof(float))
					value = (float)json.GetDouble();
				else if (type == typeof(double))
					value = json.GetDouble();
				else if ((type.IsArray && type.GetArrayRank() == 1) || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
				{
					Type elementType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
					List<object> items = ReadItems(json, elementType, context);
					if (items is null)
						return false;
					IList list = type.IsArray ? Array.CreateInstance(elementType, items.Count) : (IList)Activator.CreateInstance(type);
					for (int i = 0; i < items.Count; i++)
					{
						if (type.IsArray)
							list[i] = items[i];
						else
							list.Add(items[i]);
					}
					value = list;
				}
				else if (type.IsDefined(typeof(SerializableAttribute), false) && !type.IsPrimitive && !typeof(Object).IsAssignableFrom(type) && json.ValueKind == JsonValueKind.Object)
				{
					value = Activator.CreateInstance(type, true);
					FillFields(value, json);
				}
				else
					return false;
				return true;
			}
			catch (Exception e) when (e is InvalidOperationException || e is FormatException || e is ArgumentException)
			{
				throw new FormatException("Field '" + context + "' cannot be read as " + type.Name + ": " + e.Message, e);
			}
		}

		static List<object> ReadItems(JsonElement json, Type elementType, string context)
		{
			if (json.ValueKind != JsonValueKind.Array)
				throw new FormatException("Field '" + context + "' needs a JSON array.");
			List<object> items = new List<object>();
			foreach (JsonElement element in json.EnumerateArray())
			{
				if (!TryRead(element, elementType, context, out object item))
					return null;
				items.Add(item);
			}
			return items;
		}
	}
}
