// Working replacement for BayatGames.SaveGameFree: each key is a file under the persistent data
// folder, holding the value as JSON (a class or struct as the JSON object of its fields).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

namespace BayatGames.SaveGameFree
{
    public static class SaveGame
    {
        static string PathOf(string identifier) => Path.Combine(Application.persistentDataPath, identifier);

        public static void Save<T>(string identifier, T obj)
            => File.WriteAllText(PathOf(identifier), ToNode(obj, typeof(T))?.ToJsonString() ?? "null");

        public static T Load<T>(string identifier) => Load(identifier, default(T));

        public static T Load<T>(string identifier, T defaultValue)
        {
            var path = PathOf(identifier);
            if (!File.Exists(path)) return defaultValue;
            return (T)FromNode(JsonNode.Parse(File.ReadAllText(path)), typeof(T));
        }

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        static bool Plain(Type t) => t.IsPrimitive || t == typeof(string) || t == typeof(decimal);

        static JsonNode ToNode(object v, Type t)
        {
            if (v == null) return null;
            t = v.GetType();
            if (t.IsEnum) return JsonValue.Create(Convert.ToInt64(v));
            if (Plain(t)) return JsonValue.Create(v);
            if (v is IList list)
            {
                var element = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                var a = new JsonArray();
                foreach (var item in list) a.Add(ToNode(item, element));
                return a;
            }
            var o = new JsonObject();
            foreach (var f in Fields(t)) o[f.Name] = ToNode(f.GetValue(v), f.FieldType);
            return o;
        }

        static object FromNode(JsonNode n, Type t)
        {
            if (n == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t.IsEnum) return Enum.ToObject(t, n.GetValue<long>());
            if (Plain(t)) return n.Deserialize(t);
            if (t.IsArray)
            {
                var a = n.AsArray();
                var arr = Array.CreateInstance(t.GetElementType(), a.Count);
                for (int i = 0; i < a.Count; i++) arr.SetValue(FromNode(a[i], t.GetElementType()), i);
                return arr;
            }
            if (typeof(IList).IsAssignableFrom(t))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (var item in n.AsArray()) list.Add(FromNode(item, t.GetGenericArguments()[0]));
                return list;
            }
            var obj = RuntimeHelpers.GetUninitializedObject(t);
            var fields = n.AsObject();
            foreach (var f in Fields(t))
                if (fields.TryGetPropertyValue(f.Name, out var fn)) f.SetValue(obj, FromNode(fn, f.FieldType));
            return obj;
        }
    }
}
