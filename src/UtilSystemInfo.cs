/*
 * Collects graphics and memory capabilities from SystemInfo into one text block on Start and shows
 * it in the attached GUIText. OnGUI draws a button near the right edge of the screen that toggles
 * that text on and off.
 */
using UnityEngine;

public class UtilSystemInfo : MonoBehaviour {

	public string systemInfo;

	private void addSystemInfo(string title, string content)
	{
		// Appends one "title: content" line, so each call adds a row to the block that Start hands
		// to guiText.
		systemInfo += title + ": " + content + "\n";
	}

	public void OnGUI()
	{
		// Pushes the row down by 10% of the screen height, then indents it by 90% of the width so
		// the button sits at the right edge.
		GUILayout.Space(Screen.height * 0.1f);
		GUILayout.BeginHorizontal();
		GUILayout.Space(Screen.width * 0.9f);

		if (GUILayout.Button("sys-info")) {

			guiText.enabled = !guiText.enabled;

		}
		GUILayout.EndHorizontal();

	}
	
	// Use this for initialization
	void Start () {

		addSystemInfo("GraphicsMemory", SystemInfo.graphicsMemorySize.ToString());
		addSystemInfo("SystemMemorySize", SystemInfo.systemMemorySize.ToString());
		addSystemInfo("graphicsDeviceName", SystemInfo.graphicsDeviceName);
		addSystemInfo("graphicsDeviceVersion", SystemInfo.graphicsDeviceVersion);
		addSystemInfo("graphicsShaderLevel", SystemInfo.graphicsShaderLevel.ToString());
		addSystemInfo("supportsShadows", SystemInfo.supportsShadows.ToString());
		addSystemInfo("supportsRenderTextures", SystemInfo.supportsRenderTextures.ToString());
		addSystemInfo("supportsImageEffects", SystemInfo.supportsImageEffects.ToString());
		addSystemInfo("supportedRenderTargetCount", SystemInfo.supportedRenderTargetCount.ToString());

		// Set once after all rows are appended; later appends would not reach the displayed text.
		guiText.text = systemInfo;
	}
}
