// Stand-in for Unity's Input: keys, mouse, touches, axes and acceleration, set for a frame through InputHost.
//
// InputHost (called by the host before EngineHost.Step):
//   KeyDown(k) / KeyUp(k)      the key goes down / up at the next frame (GetKeyDown / GetKeyUp true for that one frame; GetKey while held)
//   TapKey(k)                  down at the next frame, up at the frame after
//   MouseDown(b) / MouseUp(b) / ClickMouse(b)   the same for mouse buttons; mousePosition stays where it was set
//   SetTouches(touches...)     the touches of the next frame only
//   SetAxis(name, value)       the axis value for the next frame only (GetAxis is 0 otherwise)
//   acceleration               kept until changed
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
	public enum DeviceOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, FaceUp = 5, FaceDown = 6 }

	public struct Touch
	{
		public Touch(int fingerId, Vector2 position, TouchPhase phase) : this(fingerId, position, phase, Vector2.zero) { }
		public Touch(int fingerId, Vector2 position, TouchPhase phase, Vector2 deltaPosition) : this()
		{
			this.fingerId = fingerId; this.position = position; this.phase = phase; this.deltaPosition = deltaPosition; tapCount = 1;
		}
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static Touch[] frameTouches = new Touch[0];
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
		public static bool anyKey { get { return held.Count > 0; } }
		public static bool anyKeyDown { get { return down.Count > 0; } }
		/// <summary>
		/// mousePosition, acceleration and deviceOrientation have setters here so the host can set
		/// them; in Unity they are read-only.
		/// </summary>
		public static Vector3 mousePosition { get; set; }
		public static int touchCount { get { return frameTouches.Length; } }
		public static Touch[] touches { get { return (Touch[])frameTouches.Clone(); } }
		public static Touch GetTouch(int index) { return frameTouches[index]; }
		public static bool multiTouchEnabled { get; set; } = true;
		public static Vector3 acceleration { get; set; }
		public static DeviceOrientation deviceOrientation { get; set; }
		/// <summary>
		/// An axis not set for this frame gives 0, unlike Unity, which throws an ArgumentException
		/// for an axis name not defined in the Input Manager. GetAxisRaw returns this same
		/// unsmoothed value.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
		/// <summary>
		/// The button methods ignore the name and always return false, unlike Unity, which reads
		/// the Input Manager's virtual buttons and throws an ArgumentException for an undefined
		/// one.
		/// </summary>
		public static bool GetButton(string buttonName) { return false; }
		public static bool GetButtonDown(string buttonName) { return false; }
		public static bool GetButtonUp(string buttonName) { return false; }
		/// <summary>
		/// Only the axis values are cleared here, and held keys stay held. Unity's ResetInputAxes
		/// also makes keys and buttons read as released for one frame.
		/// </summary>
		public static void ResetInputAxes() { axes.Clear(); }
	}

	public static class InputHost
	{
		static readonly List<KeyValuePair<KeyCode, bool>> pending = new List<KeyValuePair<KeyCode, bool>>();
		static readonly HashSet<KeyCode> releaseNext = new HashSet<KeyCode>();
		static Touch[] nextTouches = new Touch[0];
		static readonly Dictionary<string, float> nextAxes = new Dictionary<string, float>();

		public static void KeyDown(KeyCode key) { pending.Add(new KeyValuePair<KeyCode, bool>(key, true)); }
		public static void KeyUp(KeyCode key) { pending.Add(new KeyValuePair<KeyCode, bool>(key, false)); }
		public static void TapKey(KeyCode key) { KeyDown(key); releaseNext.Add(key); }
		public static void MouseDown(int button) { KeyDown(KeyCode.Mouse0 + button); }
		public static void MouseUp(int button) { KeyUp(KeyCode.Mouse0 + button); }
		public static void ClickMouse(int button) { TapKey(KeyCode.Mouse0 + button); }
		public static Vector3 mousePosition { get { return Input.mousePosition; } set { Input.mousePosition = value; } }
		public static Vector3 acceleration { get { return Input.acceleration; } set { Input.acceleration = value; } }
		public static void SetTouches(params Touch[] touches) { nextTouches = touches ?? new Touch[0]; }
		public static void SetAxis(string axisName, float value) { nextAxes[axisName] = value; }

		internal static void BeginFrame()
		{
			var release = new List<KeyCode>();
			foreach (KeyCode k in Input.held) if (releaseNext.Contains(k) && !pending.Exists(p => p.Key == k)) release.Add(k);
			foreach (KeyCode k in release) { releaseNext.Remove(k); Input.held.Remove(k); Input.up.Add(k); }
			foreach (var p in pending)
			{
				if (p.Value) { if (Input.held.Add(p.Key)) Input.down.Add(p.Key); }
				else if (Input.held.Remove(p.Key)) Input.up.Add(p.Key);
			}
			pending.Clear();
			Input.frameTouches = nextTouches;
			nextTouches = new Touch[0];
			Input.axes.Clear();
			foreach (var a in nextAxes) Input.axes[a.Key] = a.Value;
			nextAxes.Clear();
		}

		internal static void EndFrame()
		{
			Input.down.Clear();
			Input.up.Clear();
			Input.frameTouches = new Touch[0];
			Input.axes.Clear();
		}

		internal static void Reset()
		{
			pending.Clear(); releaseNext.Clear(); nextAxes.Clear(); nextTouches = new Touch[0];
			Input.held.Clear(); Input.down.Clear(); Input.up.Clear(); Input.axes.Clear();
			Input.frameTouches = new Touch[0];
			Input.mousePosition = Vector3.zero;
			Input.acceleration = Vector3.zero;
		}
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Exclaim = 33, DoubleQuote = 34, Hash = 35, Dollar = 36, Ampersand = 38, Quote = 39, LeftParen = 40, RightParen = 41,
		Asterisk = 42, Plus = 43, Comma = 44, Minus = 45, Period = 46, Slash = 47,
		Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
		Colon = 58, Semicolon = 59, Less = 60, Equals = 61, Greater = 62, Question = 63, At = 64,
		LeftBracket = 91, Backslash = 92, RightBracket = 93, Caret = 94, Underscore = 95, BackQuote = 96,
		A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
		N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
		Delete = 127,
		Keypad0 = 256, Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad4 = 260, Keypad5 = 261, Keypad6 = 262, Keypad7 = 263, Keypad8 = 264, Keypad9 = 265,
		KeypadPeriod = 266, KeypadDivide = 267, KeypadMultiply = 268, KeypadMinus = 269, KeypadPlus = 270, KeypadEnter = 271, KeypadEquals = 272,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
		F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293, F13 = 294, F14 = 295, F15 = 296,
		Numlock = 300, CapsLock = 301, ScrollLock = 302, RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
		RightAlt = 307, LeftAlt = 308, RightApple = 309, RightCommand = 309, LeftApple = 310, LeftCommand = 310, LeftWindows = 311, RightWindows = 312,
		AltGr = 313, Help = 315, Print = 316, SysReq = 317, Break = 318, Menu = 319,
		Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Mouse3 = 326, Mouse4 = 327, Mouse5 = 328, Mouse6 = 329,
		JoystickButton0 = 330, JoystickButton1 = 331, JoystickButton2 = 332, JoystickButton3 = 333
	}
}
