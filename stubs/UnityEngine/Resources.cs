// Stand-in for Unity's Resources and TextAsset: loads text, .prefab text templates and blank placeholder assets from the Resources folder.
//
// .prefab text (one object or assignment a line; '#' starts a comment line):
//   path: Comp1 Comp2          object at path ("" = the root, named after the file; "a/b" = child b of a) with these components
//                              (simple type names, looked up in every loaded assembly)
//   path.member = value        sets a field or property of the first component of that object that has it
//   path.Comp.member = value   sets it on the component of type Comp
//   path.active = false        the object starts inactive; also path.layer (number or layer name), path.tag, path.name
//   path.Animation.clip_<name> = <length>   gives the Animation a clip of that name and length in seconds
// Values: numbers, strings, true/false, enum names, "x,y[,z[,w]]" for vectors, "r,g,b[,a]" for colours, "x,y,w,h" for rects,
// a path or name of an object in the file (as GameObject, Transform or a component of the field's type), "@Resources/path" for an
// asset loaded with Resources.Load, "null"; arrays and lists take items separated by ';'; an AnimationCurve is its keys "t,v;t,v";
// an NGUI EventDelegate is "path:Method" (the method of a component on that object).
// After building, every public (or [SerializeField]) field of a game component that is still null gets the object named like the
// field (an array or list: objects named field0, field1, ...); other empty fields get Unity's serialized defaults ("" strings,
// empty arrays and lists, new [Serializable] objects).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		string m_Text;
		public TextAsset() : this("") { }
		public TextAsset(string text) { m_Text = text; }
		public string text { get { return m_Text; } }
		/// <summary>
		/// Gives the text re-encoded as UTF-8 in this stub, unlike Unity, where bytes returns the
		/// file's raw contents, so a binary .bytes asset read through File.ReadAllText here will
		/// not come back byte for byte.
		/// </summary>
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(m_Text); } }
		public override string ToString() { return m_Text; }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? typeof(Object);
			string key = path + "|" + type.FullName;
			Object hit;
			if (cache.TryGetValue(key, out hit) && !hit.destroyed) return hit;
			Object o = LoadFile(path, type);
			if ((object)o != null) cache[key] = o;
			return o;
		}
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			var list = new List<Object>();
			string dir = Path.Combine(EngineHost.ResourcesPath, path);
			if (Directory.Exists(dir))
				foreach (string f in Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal))
				{
					Object o = Load(Path.Combine(path, Path.GetFileNameWithoutExtension(f)).Replace('\\', '/'), systemTypeInstance);
					if ((object)o != null && !list.Contains(o)) list.Add(o);
				}
			return list.ToArray();
		}
		public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
		/// <summary>
		/// Frees nothing in this stub and hands back a fresh AsyncOperation, unlike Unity, which
		/// unloads assets no longer referenced; entries in the load cache stay until they are
		/// destroyed.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
		/// <summary>
		/// Does nothing in this stub, unlike Unity, which unloads the given asset from memory; the
		/// cached object stays and later loads return it again.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload) { }

		static readonly string[] textExt = { ".txt", ".bytes", ".json", ".xml", ".csv", ".html", ".htm", ".yaml" };

		static Type ExtType(string ext)
		{
			switch (ext.ToLowerInvariant())
			{
				case ".prefab": return typeof(GameObject);
				case ".png": case ".jpg": case ".jpeg": case ".tga": case ".psd": case ".bmp": case ".gif": case ".tif": case ".tiff": case ".exr": return typeof(Texture2D);
				case ".wav": case ".mp3": case ".ogg": case ".aif": case ".aiff": return typeof(AudioClip);
				case ".mat": return typeof(Material);
				case ".anim": return typeof(AnimationClip);
				case ".shader": return typeof(Shader);
				case ".ttf": case ".otf": case ".fontsettings": return typeof(Font);
				case ".asset": case ".mesh": case ".fbx": case ".obj": return typeof(Mesh);
			}
			return textExt.Contains(ext.ToLowerInvariant()) ? typeof(TextAsset) : typeof(Object);
		}

		static Object LoadFile(string path, Type type)
		{
			string dir = Path.Combine(EngineHost.ResourcesPath, Path.GetDirectoryName(path) ?? "");
			string name = Path.GetFileName(path);
			if (!Directory.Exists(dir)) return null;
			string[] files = Directory.GetFiles(dir).Where(f => Path.GetFileNameWithoutExtension(f) == name).ToArray();
			if (files.Length == 0) files = Directory.GetFiles(dir).Where(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)).ToArray();
			Array.Sort(files, StringComparer.Ordinal);
			bool wantsObject = type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
			foreach (string f in files.OrderBy(f => ExtType(Path.GetExtension(f)) == typeof(GameObject) ? 0 : ExtType(Path.GetExtension(f)) == typeof(TextAsset) ? 1 : 2))
			{
				Type et = ExtType(Path.GetExtension(f));
				if (et == typeof(GameObject))
				{
					if (!wantsObject && type != typeof(Object)) continue;
					GameObject template = PrefabText.Build(f, name);
					if (type == typeof(GameObject) || type == typeof(Object)) return template;
					return template.GetComponent(type);
				}
				if (wantsObject) continue;
				if (et == typeof(TextAsset))
				{
					if (!type.IsAssignableFrom(typeof(TextAsset))) continue;
					return new TextAsset(File.ReadAllText(f)) { name = name };
				}
				if (type == typeof(TextAsset)) continue;
				Type make = type.IsAssignableFrom(et) ? et : type;
				if (make.IsAbstract || !typeof(Object).IsAssignableFrom(make)) continue;
				Object o = (Object)Activator.CreateInstance(make, true);
				o.name = name;
				return o;
			}
			return null;
		}
	}

	internal static class PrefabText
	{
		static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();
		static bool triedGame;

		internal static Type FindType(string name)
		{
			Type t;
			if (typeCache.TryGetValue(name, out t)) return t;
			t = Search(name);
			if (t == null && !triedGame)
			{
				triedGame = true;
				try { System.Reflection.Assembly.Load("Game"); } catch (Exception) { }
				t = Search(name);
			}
			if (t != null) typeCache[name] = t;
			return t;
		}

		static Type Search(string name)
		{
			Type best = null;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); } catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(x => x != null).ToArray(); }
				foreach (Type t in types)
				{
					if (!typeof(Component).IsAssignableFrom(t) || (t.Name != name && t.FullName != name)) continue;
					if (t.Namespace == null) return t;
					if (best == null || t.Namespace == "UnityEngine") best = t;
				}
			}
			return best;
		}

		class Assign { public string path, comp, member, value; public int line; }

		internal static GameObject Build(string file, string rootName)
		{
			var byPath = new Dictionary<string, GameObject>();
			var order = new List<GameObject>();
			var assigns = new List<Assign>();
			Func<string, GameObject> get = null;
			get = p =>
			{
				GameObject g;
				if (byPath.TryGetValue(p, out g)) return g;
				int slash = p.LastIndexOf('/');
				g = new GameObject(p.Length == 0 ? rootName : p.Substring(slash + 1));
				if (p.Length > 0)
				{
					Transform parent = get(slash < 0 ? "" : p.Substring(0, slash)).transform;
					g.transform.par = parent;
					parent.kids.Add(g.transform);
				}
				byPath[p] = g;
				order.Add(g);
				return g;
			};
			string[] lines = File.ReadAllLines(file);
			Engine.detachedDepth++;
			try
			{
				get("");
				for (int i = 0; i < lines.Length; i++)
				{
					string line = lines[i].Trim();
					if (line.Length == 0 || line.StartsWith("#")) continue;
					int eq = line.IndexOf('='), colon = line.IndexOf(':');
					if (eq >= 0 && (colon < 0 || colon > eq))
					{
						string left = line.Substring(0, eq).Trim();
						int dot = left.IndexOf('.', left.LastIndexOf('/') + 1);
						if (dot < 0) throw Error(file, i, "expected path.member = value");
						string rest = left.Substring(dot + 1);
						int dot2 = rest.IndexOf('.');
						assigns.Add(new Assign
						{
							path = left.Substring(0, dot), line = i, value = line.Substring(eq + 1).Trim(),
							comp = dot2 < 0 ? null : rest.Substring(0, dot2), member = dot2 < 0 ? rest : rest.Substring(dot2 + 1)
						});
					}
					else if (colon >= 0)
					{
						GameObject g = get(line.Substring(0, colon).Trim());
						foreach (string cn in line.Substring(colon + 1).Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries))
						{
							Type t = FindType(cn);
							if (t == null) throw Error(file, i, "unknown component " + cn);
							if (t != typeof(Transform)) g.AddComponent(t);
						}
					}
					else throw Error(file, i, "expected 'path: components' or 'path.member = value'");
				}
				foreach (Assign a in assigns)
				{
					GameObject g;
					if (!byPath.TryGetValue(a.path, out g)) throw Error(file, a.line, "no object " + a.path);
					try { Apply(g, a, byPath, order); }
					catch (InvalidDataException) { throw; }
					catch (Exception ex) { throw Error(file, a.line, ex.Message); }
				}
				foreach (GameObject g in order)
					foreach (Component c in g.comps)
						if (c.GetType().Namespace != "UnityEngine") Fill(c, order);
			}
			finally { Engine.detachedDepth--; }
			return byPath[""];
		}

		static Exception Error(string file, int line, string msg) { return new InvalidDataException(file + ":" + (line + 1) + ": " + msg); }

		static void Apply(GameObject g, Assign a, Dictionary<string, GameObject> byPath, List<GameObject> order)
		{
			if (a.comp == null)
			{
				switch (a.member)
				{
					case "active": g.selfActive = bool.Parse(a.value); return;
					case "layer": g.layer = ParseLayer(a.value); return;
					case "tag": g.tag = a.value; return;
					case "name": g.name = a.value; return;
				}
			}
			foreach (Component c in g.comps)
			{
				if (a.comp != null && c.GetType().Name != a.comp && c.GetType().FullName != a.comp) continue;
				if (c is Animation && a.member == "clip")
				{
					Animation anim = (Animation)c;
					anim.clip = anim.GetClip(a.value) ?? new AnimationClip { name = a.value };
					return;
				}
				if (c is Animation && a.member.StartsWith("clip_"))
				{
					var clip = new AnimationClip { name = a.member.Substring(5), length = ParseFloat(a.value) };
					((Animation)c).AddClip(clip, clip.name);
					return;
				}
				for (Type t = c.GetType(); t != null && t != typeof(object); t = t.BaseType)
				{
					const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
					FieldInfo f = t.GetField(a.member, flags);
					if (f != null) { f.SetValue(c, Convert(a.value, f.FieldType, byPath, order)); return; }
					PropertyInfo p = t.GetProperty(a.member, flags);
					if (p != null && p.CanWrite) { p.SetValue(c, Convert(a.value, p.PropertyType, byPath, order)); return; }
				}
			}
			throw new MissingMemberException("no component of " + a.path + " has " + (a.comp == null ? "" : a.comp + ".") + a.member);
		}

		static float ParseFloat(string s) { return float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture); }

		static int ParseLayer(string s)
		{
			int n;
			if (int.TryParse(s, out n)) return n;
			n = LayerMask.NameToLayer(s);
			if (n < 0) throw new FormatException("unknown layer " + s);
			return n;
		}

		static object Convert(string s, Type t, Dictionary<string, GameObject> byPath, List<GameObject> order)
		{
			if (s == "null") return null;
			if (t == typeof(string)) return s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s;
			if (t.IsEnum) return Enum.Parse(t, s, true);
			if (t == typeof(bool)) return bool.Parse(s);
			if (t.IsPrimitive) return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
			if (t == typeof(LayerMask))
			{
				int n;
				if (int.TryParse(s, out n)) return (LayerMask)n;
				int mask = 0;
				foreach (string l in s.Split(new[] { ',', '|' }, StringSplitOptions.RemoveEmptyEntries)) mask |= 1 << ParseLayer(l.Trim());
				return (LayerMask)mask;
			}
			if (t == typeof(AnimationCurve))
				return new AnimationCurve(s.Split(';').Select(k => (Keyframe)Convert(k.Trim(), typeof(Keyframe), byPath, order)).ToArray());
			if (t == typeof(global::EventDelegate))
			{
				int colon = s.LastIndexOf(':');
				string method = s.Substring(colon + 1);
				GameObject target = (GameObject)Convert(s.Substring(0, colon), typeof(GameObject), byPath, order);
				MonoBehaviour mb = target.GetComponents<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(method) != null);
				if ((object)mb == null) throw new ArgumentException("no " + method + " on " + target.name);
				return new global::EventDelegate(mb, method);
			}
			if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
			{
				Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				string[] items = s.Length == 0 ? new string[0] : s.Split(';').Select(x => x.Trim()).ToArray();
				IList list = t.IsArray ? (IList)Array.CreateInstance(et, items.Length) : (IList)Activator.CreateInstance(t);
				for (int i = 0; i < items.Length; i++)
				{
					object v = Convert(items[i], et, byPath, order);
					if (t.IsArray) list[i] = v; else list.Add(v);
				}
				return list;
			}
			if (typeof(Object).IsAssignableFrom(t))
			{
				if (s.StartsWith("@"))
				{
					bool comp = typeof(Component).IsAssignableFrom(t);
					Object o = Resources.Load(s.Substring(1), comp ? typeof(GameObject) : t);
					if ((object)o == null) throw new FileNotFoundException("no resource " + s.Substring(1));
					return comp ? ((GameObject)o).GetComponent(t) : o;
				}
				GameObject g;
				if (!byPath.TryGetValue(s, out g)) g = order.FirstOrDefault(x => x.name == s);
				if ((object)g == null) throw new ArgumentException("no object " + s);
				return As(g, t);
			}
			float[] f = s.Split(',').Select(ParseFloat).ToArray();
			Func<int, float> at = i => i < f.Length ? f[i] : 0f;
			if (t == typeof(Vector2)) return new Vector2(at(0), at(1));
			if (t == typeof(Vector3)) return new Vector3(at(0), at(1), at(2));
			if (t == typeof(Vector4)) return new Vector4(at(0), at(1), at(2), at(3));
			if (t == typeof(Quaternion)) return f.Length == 4 ? new Quaternion(f[0], f[1], f[2], f[3]) : Quaternion.Euler(at(0), at(1), at(2));
			if (t == typeof(Color)) return new Color(at(0), at(1), at(2), f.Length > 3 ? f[3] : 1f);
			if (t == typeof(Rect)) return new Rect(at(0), at(1), at(2), at(3));
			if (t == typeof(Keyframe)) return new Keyframe(at(0), at(1));
			throw new NotSupportedException("cannot read a " + t.Name + " from '" + s + "'");
		}

		static object As(GameObject g, Type t)
		{
			if (t == typeof(GameObject) || t == typeof(Object)) return g;
			if (t == typeof(Transform)) return g.transform;
			return g.GetComponent(t);
		}

		static void Fill(Component c, List<GameObject> order)
		{
			foreach (FieldInfo f in Serial.Fields(c.GetType(), typeof(MonoBehaviour)))
			{
				if (f.GetValue(c) != null) continue;
				Type t = f.FieldType;
				bool isList = t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
				Type et = t.IsArray ? t.GetElementType() : isList ? t.GetGenericArguments()[0] : null;
				if (typeof(Object).IsAssignableFrom(t))
				{
					GameObject g = order.FirstOrDefault(x => x.name == f.Name);
					if ((object)g != null) f.SetValue(c, As(g, t));
				}
				else if (et != null && typeof(Object).IsAssignableFrom(et))
				{
					var found = new List<object>();
					for (int i = 0; ; i++)
					{
						GameObject g = order.FirstOrDefault(x => x.name == f.Name + i);
						if ((object)g == null) break;
						found.Add(As(g, et));
					}
					IList list = t.IsArray ? (IList)Array.CreateInstance(et, found.Count) : (IList)Activator.CreateInstance(t);
					for (int i = 0; i < found.Count; i++) { if (t.IsArray) list[i] = found[i]; else list.Add(found[i]); }
					f.SetValue(c, list);
				}
				else f.SetValue(c, Serial.Default(t, 0));
			}
		}
	}
}
