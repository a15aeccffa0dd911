// Stand-in for the Unity engine: the copy that Object.Instantiate makes, done by reflection instead of
// the engine's serializer. Every GameObject of the tree and each of its components is copied; the
// public and [SerializeField] fields of the types the engine serializes (numbers, strings, enums, engine
// values and objects, arrays and lists of them) are copied, and a reference to an object or component
// inside the copied tree (also inside arrays and lists) is re-pointed at its copy; others are kept.
// Other fields keep the values the copy's constructor gave them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	static class Cloner
	{
		internal static Object Clone(Object original)
		{
			GameObject source = original as GameObject;
			if (source == null && original is Component)
				source = ((Component)original).gameObject;
			if (source == null)
			{
				Object plain = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, plain, new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance));
				plain.name = original.name + "(Clone)";
				return plain;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Component> pairsFrom = new List<Component>();
			GameObject root = CopyTree(source, null, map, pairsFrom);
			root.name = source.name + "(Clone)";
			foreach (Component from in pairsFrom)
				CopyFields(from, map[from], map);
			root.ActivateTree();
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component> pairsFrom)
		{
			GameObject copy = new GameObject(source.name, source.activeSelf);
			copy.tag = source.tag;
			map[source] = copy;
			Transform st = source.transform, ct = copy.transform;
			map[st] = ct;
			ct.SetParentRaw(parent);
			ct.localPosition = st.localPosition;
			ct.localRotation = st.localRotation;
			ct.localScale = st.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				Component cc = copy.AddComponentRaw(c.GetType());
				if (c is Behaviour)
					((Behaviour)cc).SetEnabledRaw(((Behaviour)c).enabled);
				map[c] = cc;
				pairsFrom.Add(c);
			}
			foreach (Transform child in st.children)
				CopyTree(child.gameObject, ct, map, pairsFrom);
			return copy;
		}

		static bool Serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false))
				return false;
			return (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && SerializedType(f.FieldType, true);
		}

		static bool SerializedType(Type t, bool allowList)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
				return true;
			if (t.IsValueType && t.Assembly == typeof(Object).Assembly)
				return true;
			if (allowList && t.IsArray && t.GetArrayRank() == 1)
				return SerializedType(t.GetElementType(), false);
			if (allowList && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return SerializedType(t.GetGenericArguments()[0], false);
			return false;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
			{
				if (t == typeof(Behaviour) || t == typeof(MonoBehaviour))
					continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (Serialized(f) || t.Assembly == typeof(Object).Assembly)
						f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null)
				return null;
			Object o = value as Object;
			if ((object)o != null)
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			if (value is Array)
			{
				Array a = (Array)value;
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					copy.SetValue(CopyValue(a.GetValue(i), map), i);
				return copy;
			}
			Type vt = value.GetType();
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(vt);
				foreach (object item in (IList)value)
					list.Add(CopyValue(item, map));
				return list;
			}
			return value;
		}
	}
}
