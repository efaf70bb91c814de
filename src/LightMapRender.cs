/*
 * Copies the renderer's lightmap index, tiling offset and far lightmap texture into public fields
 * at start, where they can be inspected.
 */
using UnityEngine;

public class LightMapRender : MonoBehaviour 
{
	public int lightmapIndex;
	public Vector4 lightMapRect;
	public Texture lightmap;
	
	void Start () 
	{
		lightmapIndex = renderer.lightmapIndex;
		lightMapRect = renderer.lightmapTilingOffset;
		if (lightmapIndex < LightmapSettings.lightmaps.Length)	// 254 and 255 mean no lightmap of its own
			lightmap = LightmapSettings.lightmaps[lightmapIndex].lightmapFar;
		
	}
	
	void Update () 
	{
	
	}
}
