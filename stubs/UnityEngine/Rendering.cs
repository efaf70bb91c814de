// Stand-in for Unity's rendering side: Camera (real projection math over Screen), Screen, renderers, materials, textures, meshes,
// particles, lights, GUITexture/GUIText, GUI/GUILayout and lightmaps, all plain holders of the values the code sets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
	public enum ColorSpace { Uninitialized = -1, Gamma = 0, Linear = 1 }
	public enum LightmapsMode { Single = 0, Dual = 1, Directional = 2 }
	public enum LightType { Spot = 0, Directional = 1, Point = 2, Area = 3 }
	public enum LightShadows { None = 0, Hard = 1, Soft = 2 }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }
	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }
	public enum ParticleSystemSimulationSpace { Local = 0, World = 1 }

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width { get; set; }
		public static int height { get; set; }
		public static float dpi { get; set; }
		public static int sleepTimeout { get; set; }
		public static bool fullScreen { get; set; }
		public static ScreenOrientation orientation { get; set; }
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; }
		public static bool autorotateToLandscapeRight { get; set; }
		public static bool showCursor { get; set; }
		static Screen() { Reset(); }
		internal static void Reset()
		{
			// Starts at a fixed 960 by 640, not the real display size as in Unity.
			width = 960; height = 640; dpi = 160f;
			sleepTimeout = SleepTimeout.SystemSetting;
			orientation = ScreenOrientation.LandscapeLeft;
		}
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public class Camera : Behaviour
	{
		float m_Aspect = -1f;
		public float fieldOfView { get; set; } = 60f;
		public float fov { get { return fieldOfView; } set { fieldOfView = value; } }
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float near { get { return nearClipPlane; } set { nearClipPlane = value; } }
		public float far { get { return farClipPlane; } set { farClipPlane = value; } }
		public float depth { get; set; }
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public int cullingMask { get; set; } = -1;
		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public bool useOcclusionCulling { get; set; } = true;
		public bool hdr { get; set; }

		public float aspect
		{
			get { return m_Aspect > 0f ? m_Aspect : (pixelHeight > 0f ? pixelWidth / pixelHeight : 1f); }
			set { m_Aspect = value; }
		}
		public void ResetAspect() { m_Aspect = -1f; }
		public Rect pixelRect
		{
			get { Rect r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); }
			set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}
		public float pixelWidth { get { return pixelRect.width; } }
		public float pixelHeight { get { return pixelRect.height; } }

		public static Camera main
		{
			get
			{
				foreach (Camera c in allCameras) if (c.gameObject.tag == "MainCamera") return c;
				return null;
			}
		}
		public static Camera current { get { return null; } }
		public static Camera[] allCameras
		{
			get
			{
				var list = new List<Camera>();
				foreach (Object o in Engine.FindAll(typeof(Camera))) if (((Camera)o).enabled) list.Add((Camera)o);
				return list.ToArray();
			}
		}
		public static int allCamerasCount { get { return allCameras.Length; } }
		public void Render() { }

		float TanHalf { get { return (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0); } }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			if (orthographic)
				return new Vector3(l.x / (orthographicSize * aspect) * 0.5f + 0.5f, l.y / orthographicSize * 0.5f + 0.5f, l.z);
			float t = TanHalf;
			return new Vector3(l.x / (l.z * t * aspect) * 0.5f + 0.5f, l.y / (l.z * t) * 0.5f + 0.5f, l.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float z = position.z, x = (position.x - 0.5f) * 2f, y = (position.y - 0.5f) * 2f;
			Vector3 l = orthographic
				? new Vector3(x * orthographicSize * aspect, y * orthographicSize, z)
				: new Vector3(x * TanHalf * aspect * z, y * TanHalf * z, z);
			return transform.position + transform.rotation * l;
		}
		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3((position.x - r.x) / r.width, (position.y - r.y) / r.height, position.z);
		}
		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3(position.x * r.width + r.x, position.y * r.height + r.y, position.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }
		public Ray ViewportPointToRay(Vector3 position)
		{
			Vector3 o = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			return new Ray(o, orthographic ? transform.forward : o - transform.position);
		}
		public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> known = new Dictionary<string, Shader>();
		public int renderQueue { get; set; } = 2000;
		public bool isSupported { get { return true; } }
		/// <summary>
		/// Any name yields a shader, created and cached on first request, so an unknown name never
		/// gives null as it does in Unity.
		/// </summary>
		public static Shader Find(string name)
		{
			Shader s;
			if (!known.TryGetValue(name, out s)) known[name] = s = new Shader { name = name };
			return s;
		}
		public static int PropertyToID(string name) { return name.GetHashCode(); }
		public static void SetGlobalFloat(string propertyName, float value) { }
		public static void SetGlobalColor(string propertyName, Color color) { }
		public static void SetGlobalTexture(string propertyName, Texture tex) { }
	}

	public class Material : Object
	{
		Dictionary<string, object> props = new Dictionary<string, object>();
		int m_Queue = -1;
		public Shader shader { get; set; }
		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			m_Queue = source.m_Queue;
			props = new Dictionary<string, object>(source.props);
		}
		public Material(Shader shader) { this.shader = shader; name = ""; }
		/// <summary>
		/// The shader source is ignored and the material gets the Diffuse shader, unlike Unity,
		/// which builds the shader from contents.
		/// </summary>
		public Material(string contents) { shader = Shader.Find("Diffuse"); name = ""; }
		internal Material() { shader = Shader.Find("Diffuse"); }

		T Get<T>(string p, T def) { object v; return props.TryGetValue(p, out v) && v is T ? (T)v : def; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }
		public int renderQueue
		{
			get { return m_Queue >= 0 ? m_Queue : ((object)shader != null ? shader.renderQueue : 2000); }
			set { m_Queue = value; }
		}
		/// <summary>
		/// _Color and _MainTex always count as present whatever the shader, whereas Unity answers
		/// from the shader's declared properties.
		/// </summary>
		public bool HasProperty(string propertyName) { return props.ContainsKey(propertyName) || propertyName == "_Color" || propertyName == "_MainTex"; }
		public void SetColor(string propertyName, Color color) { props[propertyName] = color; }
		public Color GetColor(string propertyName) { return Get(propertyName, Color.white); }
		public void SetTexture(string propertyName, Texture texture) { props[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
		public void SetFloat(string propertyName, float value) { props[propertyName] = value; }
		public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
		public void SetInt(string propertyName, int value) { props[propertyName] = (float)value; }
		public int GetInt(string propertyName) { return (int)Get(propertyName, 0f); }
		public void SetVector(string propertyName, Vector4 vector) { props[propertyName] = vector; }
		public Vector4 GetVector(string propertyName) { return Get(propertyName, new Vector4()); }
		public void SetTextureOffset(string propertyName, Vector2 offset) { props[propertyName + "_Offset"] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return Get(propertyName + "_Offset", Vector2.zero); }
		public void SetTextureScale(string propertyName, Vector2 scale) { props[propertyName + "_Scale"] = scale; }
		public Vector2 GetTextureScale(string propertyName) { return Get(propertyName + "_Scale", Vector2.one); }
		public void CopyPropertiesFromMaterial(Material mat) { props = new Dictionary<string, object>(mat.props); }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public TextureWrapMode wrapMode { get; set; }
		public int anisoLevel { get; set; } = 1;
		public float mipMapBias { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }
		public TextureFormat format { get; private set; } = TextureFormat.RGBA32;
		/// <summary>
		/// Pixels are not stored: SetPixel is dropped and GetPixel always returns white, unlike
		/// Unity's readable texture data.
		/// </summary>
		public void SetPixel(int x, int y, Color color) { }
		public Color GetPixel(int x, int y) { return Color.white; }
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		/// <summary>
		/// Decodes nothing and keeps the current width and height, whereas Unity loads the image
		/// and takes its size.
		/// </summary>
		public bool LoadImage(byte[] data) { return true; }
		public bool Resize(int width, int height) { this.width = width; this.height = height; return true; }
	}

	public class Flare : Object { }

	public class Font : Object
	{
		public Material material { get; set; }
		public int fontSize { get; set; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Vector4[] tangents { get; set; } = new Vector4[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Vector2[] uv2 { get; set; } = new Vector2[0];
		public Color[] colors { get; set; } = new Color[0];
		public int[] triangles { get; set; } = new int[0];
		public int subMeshCount { get; set; } = 1;
		public Bounds bounds { get; set; }
		public int vertexCount { get { return vertices.Length; } }
		public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; tangents = new Vector4[0]; uv = new Vector2[0]; uv2 = new Vector2[0]; colors = new Color[0]; triangles = new int[0]; }
		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { bounds = new Bounds(); return; }
			var b = new Bounds(vertices[0], Vector3.zero);
			foreach (Vector3 v in vertices) b.Encapsulate(v);
			bounds = b;
		}
		/// <summary>
		/// Leaves normals unchanged, unlike Unity, which computes them from the triangles;
		/// GetTriangles also ignores the submesh index and returns the whole triangle array.
		/// </summary>
		public void RecalculateNormals() { }
		public int[] GetTriangles(int submesh) { return triangles; }
		public void SetTriangles(int[] triangles, int submesh) { this.triangles = triangles; }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }
		public Mesh mesh
		{
			get { if ((object)sharedMesh == null) sharedMesh = new Mesh(); return sharedMesh; }
			set { sharedMesh = value; }
		}
	}

	public class Renderer : Component
	{
		Material[] m_Materials = new Material[0];
		bool m_Instanced;
		public bool enabled { get; set; } = true;
		public bool castShadows { get; set; } = true;
		public bool receiveShadows { get; set; } = true;
		public int lightmapIndex { get; set; } = -1;
		public Vector4 lightmapTilingOffset { get; set; } = new Vector4(1f, 1f, 0f, 0f);
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		/// <summary>
		/// True whenever the renderer is enabled and its object active, unlike Unity, which reports
		/// whether any camera drew the renderer.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }

		public Material sharedMaterial
		{
			get { if (m_Materials.Length == 0) m_Materials = new[] { new Material { name = "Default-Diffuse" } }; return m_Materials[0]; }
			set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; m_Instanced = false; }
		}
		public Material[] sharedMaterials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = (Material[])value.Clone(); m_Instanced = false; } }
		public Material material
		{
			get { Instance(); return m_Materials[0]; }
			set { sharedMaterial = value; m_Instanced = true; }
		}
		public Material[] materials
		{
			get { Instance(); return (Material[])m_Materials.Clone(); }
			set { m_Materials = (Material[])value.Clone(); m_Instanced = true; }
		}
		void Instance()
		{
			if (m_Instanced) return;
			if (m_Materials.Length == 0) m_Materials = new[] { new Material { name = "Default-Diffuse" } };
			for (int i = 0; i < m_Materials.Length; i++)
				if ((object)m_Materials[i] != null) m_Materials[i] = new Material(m_Materials[i]) { name = m_Materials[i].name + " (Instance)" };
			m_Instanced = true;
		}
		internal override void AfterClone(Component source, Func<Object, Object> remap) { m_Materials = (Material[])m_Materials.Clone(); }
		/// <summary>
		/// Taken from the object's collider, or else a box of the transform's scale, never from the
		/// mesh as Unity does.
		/// </summary>
		public Bounds bounds
		{
			get
			{
				Collider c = GetComponent<Collider>();
				return (object)c != null ? c.bounds : new Bounds(transform.position, Collider.Abs(transform.lossyScale));
			}
		}
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
		public Transform[] bones { get; set; } = new Transform[0];
		public Transform rootBone { get; set; }
		public bool updateWhenOffscreen { get; set; }
		public Bounds localBounds { get; set; }
		internal override void AfterClone(Component source, Func<Object, Object> remap)
		{
			base.AfterClone(source, remap);
			if (bones != null) bones = Array.ConvertAll(bones, b => (Transform)remap(b));
		}
	}
	public class LineRenderer : Renderer
	{
		public void SetPosition(int index, Vector3 position) { }
		public void SetVertexCount(int count) { }
		public void SetWidth(float start, float end) { }
		public void SetColors(Color start, Color end) { }
		public bool useWorldSpace { get; set; } = true;
	}
	public class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
	}
	public class ParticleSystemRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		bool m_Playing, m_Paused;
		public bool isPlaying { get { return m_Playing && !m_Paused; } }
		public bool isPaused { get { return m_Paused; } }
		public bool isStopped { get { return !m_Playing; } }
		public int particleCount { get; private set; }
		public float startSpeed { get; set; } = 5f;
		public float startLifetime { get; set; } = 5f;
		public float startSize { get; set; } = 1f;
		public float startDelay { get; set; }
		public float startRotation { get; set; }
		public Color startColor { get; set; } = Color.white;
		public float emissionRate { get; set; } = 10f;
		public bool enableEmission { get; set; } = true;
		public bool loop { get; set; } = true;
		public bool playOnAwake { get; set; } = true;
		public float duration { get; set; } = 5f;
		public float time { get; set; }
		public float playbackSpeed { get; set; } = 1f;
		public float gravityModifier { get; set; }
		public int maxParticles { get; set; } = 1000;
		public ParticleSystemSimulationSpace simulationSpace { get; set; }

		IEnumerable<ParticleSystem> With(bool withChildren)
		{
			if (!withChildren) { yield return this; yield break; }
			foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) yield return p;
		}
		public void Play() { Play(true); }
		public void Play(bool withChildren) { foreach (ParticleSystem p in With(withChildren)) { p.m_Playing = true; p.m_Paused = false; } }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { foreach (ParticleSystem p in With(withChildren)) { p.m_Playing = false; p.m_Paused = false; } }
		public void Pause() { Pause(true); }
		public void Pause(bool withChildren) { foreach (ParticleSystem p in With(withChildren)) p.m_Paused = true; }
		public void Clear() { Clear(true); }
		public void Clear(bool withChildren) { foreach (ParticleSystem p in With(withChildren)) { p.particleCount = 0; p.time = 0f; } }
		/// <summary>
		/// Emit only raises the count, and no particles are ever simulated or expire, so a stopped
		/// system that has emitted stays alive under IsAlive.
		/// </summary>
		public void Emit(int count) { particleCount += count; }
		public void Simulate(float t) { time += t; }
		public void Simulate(float t, bool withChildren) { time += t; }
		public void Simulate(float t, bool withChildren, bool restart) { time = restart ? t : time + t; }
		public bool IsAlive() { return m_Playing || particleCount > 0; }
		/// <summary>
		/// Children are not checked even when withChildren is true, unlike Unity.
		/// </summary>
		public bool IsAlive(bool withChildren) { return IsAlive(); }
	}

	public class Light : Behaviour
	{
		public LightType type { get; set; } = LightType.Point;
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1f;
		public float range { get; set; } = 10f;
		public float spotAngle { get; set; } = 30f;
		public LightShadows shadows { get; set; }
		public float shadowStrength { get; set; } = 1f;
		public int cullingMask { get; set; } = -1;
	}

	public class LensFlare : Behaviour
	{
		public float brightness { get; set; } = 1f;
		public Color color { get; set; } = Color.white;
		public Flare flare { get; set; }
		public float fadeSpeed { get; set; } = 3f;
	}

	public class GUIElement : Behaviour
	{
		public virtual Rect GetScreenRect() { return GetScreenRect(null); }
		public virtual Rect GetScreenRect(Camera camera)
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = Screen.width, h = Screen.height;
			return new Rect(p.x * w - s.x * w * 0.5f, p.y * h - s.y * h * 0.5f, s.x * w, s.y * h);
		}
		public bool HitTest(Vector3 screenPosition) { return HitTest(screenPosition, null); }
		public bool HitTest(Vector3 screenPosition, Camera camera)
		{
			return enabled && gameObject.activeInHierarchy && GetScreenRect(camera).Contains(screenPosition);
		}
	}

	public class GUITexture : GUIElement
	{
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture { get; set; }
		public Rect pixelInset { get; set; }
		public override Rect GetScreenRect(Camera camera)
		{
			Rect r = base.GetScreenRect(camera), i = pixelInset;
			return new Rect(r.x + i.x, r.y + i.y, r.width + i.width, r.height + i.height);
		}
	}

	public class GUIText : GUIElement
	{
		public string text { get; set; } = "";
		public Font font { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		[SerializeField] private Material mMaterial;
		public Material material { get { return mMaterial ?? (mMaterial = new Material(Shader.Find("GUI/Text Shader"))); } set { mMaterial = value; } }
		public Color color { get; set; } = Color.white;
		public TextAnchor anchor { get; set; }
		public TextAlignment alignment { get; set; }
		public Vector2 pixelOffset { get; set; }
		public float lineSpacing { get; set; } = 1f;
		public float tabSize { get; set; } = 4f;
		public bool richText { get; set; } = true;
		public override Rect GetScreenRect(Camera camera)
		{
			Vector3 p = transform.position;
			// The text is not measured and the rectangle has zero size, unlike Unity, which sizes
			// it from the rendered text.
			return new Rect(p.x * Screen.width + pixelOffset.x, p.y * Screen.height + pixelOffset.y, 0f, 0f);
		}
	}

	public sealed class GUILayoutOption { }

	public static class GUI
	{
		public static Color color { get; set; } = Color.white;
		public static Color backgroundColor { get; set; } = Color.white;
		public static Color contentColor { get; set; } = Color.white;
		public static bool enabled { get; set; } = true;
		public static int depth { get; set; }
		public static bool changed { get; set; }
		/// <summary>
		/// No immediate-mode GUI is drawn: buttons always return false and the other controls hand
		/// back the value passed in, as if never touched.
		/// </summary>
		public static bool Button(Rect position, string text) { return false; }
		public static bool Button(Rect position, Texture image) { return false; }
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, Texture image) { }
		public static void Box(Rect position, string text) { }
		public static void DrawTexture(Rect position, Texture image) { }
		public static bool Toggle(Rect position, bool value, string text) { return value; }
		public static string TextField(Rect position, string text) { return text; }
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) { return value; }
	}

	public static class GUILayout
	{
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static bool Button(string text, params GUILayoutOption[] options) { return false; }
		public static bool Button(Texture image, params GUILayoutOption[] options) { return false; }
		public static void Label(string text, params GUILayoutOption[] options) { }
		public static void Box(string text, params GUILayoutOption[] options) { }
		public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return value; }
		public static string TextField(string text, params GUILayoutOption[] options) { return text; }
		public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options) { return value; }
		public static void Space(float pixels) { }
		public static void FlexibleSpace() { }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
		public static GUILayoutOption MinWidth(float minWidth) { return new GUILayoutOption(); }
		public static GUILayoutOption MinHeight(float minHeight) { return new GUILayoutOption(); }
		public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption(); }
		public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption(); }
	}

	public sealed class LightmapData
	{
		public Texture2D lightmapFar { get; set; }
		public Texture2D lightmapNear { get; set; }
	}

	public sealed class LightmapSettings
	{
		public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
		public static LightmapsMode lightmapsMode { get; set; }
		public static ColorSpace bakedColorSpace { get; set; }
		internal static void Reset() { lightmaps = new LightmapData[0]; lightmapsMode = LightmapsMode.Single; bakedColorSpace = ColorSpace.Gamma; }
	}

	public sealed class QualitySettings
	{
		public static int vSyncCount { get; set; }
		public static int antiAliasing { get; set; }
		/// <summary>
		/// Always level 0, and SetQualityLevel is ignored, unlike Unity.
		/// </summary>
		public static int GetQualityLevel() { return 0; }
		public static void SetQualityLevel(int index) { }
	}
}
