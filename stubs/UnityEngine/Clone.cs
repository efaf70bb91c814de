// Stand-in for Unity's Instantiate and serialization rules: deep copy of a GameObject hierarchy with its components, references into the copy remapped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if ((object)original == null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject) return CloneObject((GameObject)original, position, rotation);
			if (original is Component)
			{
				Component c = (Component)original;
				GameObject copy = CloneObject(c.gameObject, position, rotation);
				return copy.comps[c.gameObject.comps.IndexOf(c)];
			}
			Object o = original is Material ? new Material((Material)original) : original.ShallowCopy();
			o.name = original.name + "(Clone)";
			return o;
		}

		static GameObject CloneObject(GameObject src, Vector3? position, Quaternion? rotation)
		{
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root;
			Engine.detachedDepth++;
			try
			{
				root = Build(src, map, null);
				root.name = src.name + "(Clone)";
				root.transform.lp = position ?? src.transform.position;
				root.transform.lr = rotation ?? src.transform.rotation;
				Func<Object, Object> remap = o => { Object r; return (object)o != null && map.TryGetValue(o, out r) ? r : o; };
				foreach (var pair in map)
				{
					Component from = pair.Key as Component;
					if ((object)from == null || from is Transform) continue;
					CopyComponent(from, (Component)pair.Value, remap);
				}
			}
			finally { Engine.detachedDepth--; }
			Engine.AttachToScene(root);
			return root;
		}

		static GameObject Build(GameObject src, Dictionary<Object, Object> map, Transform parent)
		{
			var go = new GameObject(src.name);
			go.selfActive = src.selfActive;
			go.tag = src.tag;
			go.layer = src.layer;
			go.isStatic = src.isStatic;
			map[src] = go;
			map[src.transform] = go.transform;
			foreach (Component c in src.comps)
				if (!(c is Transform) && !c.destroyed) map[c] = Engine.AddRaw(go, c.GetType());
			Transform t = go.transform, st = src.transform;
			t.lp = st.lp;
			t.lr = st.lr;
			t.ls = st.ls;
			if ((object)parent != null) { t.par = parent; parent.kids.Add(t); }
			foreach (Transform k in st.kids)
				if (!k.destroyed) Build(k.gameObject, map, t);
			return go;
		}

		static void CopyComponent(Component from, Component to, Func<Object, Object> remap)
		{
			if (from is MonoBehaviour)
			{
				((Behaviour)to).m_Enabled = ((Behaviour)from).m_Enabled;
				Serial.CopyFields(from, to, typeof(MonoBehaviour), remap, 0);
				return;
			}
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly) continue;
					object v = f.GetValue(from);
					f.SetValue(to, v is Object ? remap((Object)v) : v);
				}
			to.AfterClone(from, remap);
		}
	}

	internal static class Serial
	{
		const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static IEnumerable<FieldInfo> Fields(Type type, Type stop)
		{
			for (Type t = type; t != null && t != stop && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Declared))
					if (IsSerialized(f)) yield return f;
		}

		internal static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) return false;
			return IsSerializableType(f.FieldType);
		}

		internal static bool IsSerializableType(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
			if (typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && IsSerializableType(t.GetElementType());
			if (t.Namespace == "UnityEngine") return t.IsValueType || t == typeof(AnimationCurve);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0]);
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface || t.IsGenericTypeDefinition) return false;
			if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
			return t.IsDefined(typeof(SerializableAttribute), false);
		}

		internal static void CopyFields(object from, object to, Type stop, Func<Object, Object> remap, int depth)
		{
			foreach (FieldInfo f in Fields(from.GetType(), stop))
				f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType, remap, depth));
		}

		internal static object CopyValue(object v, Type type, Func<Object, Object> remap, int depth)
		{
			if (v == null) return depth < 7 ? Default(type, depth) : null;
			if (v is Object) return remap((Object)v);
			if (v is string || type.IsValueType) return v;
			if (v is AnimationCurve) return new AnimationCurve(((AnimationCurve)v).keys);
			if (type.IsArray)
			{
				Array a = (Array)v;
				Type et = type.GetElementType();
				Array r = Array.CreateInstance(et, a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), et, remap, depth + 1), i);
				return r;
			}
			if (v is IList && type.IsGenericType)
			{
				Type et = type.GetGenericArguments()[0];
				IList r = (IList)Activator.CreateInstance(type);
				foreach (object e in (IList)v) r.Add(CopyValue(e, et, remap, depth + 1));
				return r;
			}
			if (depth >= 7) return null;
			// This stub copies the value as its runtime type, so a subclass instance in a field
			// keeps its subclass and its extra fields; Unity's serializer, without
			// SerializeReference, stores such a value as the field's declared type.
			object copy = New(v.GetType());
			CopyFields(v, copy, typeof(object), remap, depth + 1);
			return copy;
		}

		// the value Unity's serializer leaves in a serialized field that holds nothing
		internal static object Default(Type type, int depth)
		{
			if (type == typeof(string)) return "";
			if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
			if (typeof(Object).IsAssignableFrom(type) || type.IsValueType) return null;
			if (type == typeof(AnimationCurve)) return new AnimationCurve();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
			if (depth >= 7) return null;
			object o = New(type);
			foreach (FieldInfo f in Fields(type, typeof(object)))
				if (f.GetValue(o) == null) f.SetValue(o, Default(f.FieldType, depth + 1));
			return o;
		}

		static object New(Type t)
		{
			return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
		}
	}
}
