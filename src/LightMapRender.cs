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
		lightmap = LightmapSettings.lightmaps[lightmapIndex].lightmapFar;
		
	}
	
	void Update () 
	{
	
	}
}
