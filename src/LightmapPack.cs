/*
 * Captures the scene's far lightmaps plus each listed renderer's lightmap index and tiling offset,
 * then can reapply them by replacing LightmapSettings.lightmaps. getCurrentLightmapData must run
 * before setToThisLightmap, which checks that the captured arrays match renders.
 */
using UnityEngine;

public class LightmapPack : MonoBehaviour
{
	public Texture2D[] lightmaps;
	
	public Renderer[] renders;
	public int[] renderLightmapIndexList;
	public Vector4[] renderLightmapRects;
	
	public bool willGetCurrentData;

	public void getCurrentLightmapData()
	{
		lightmaps = new Texture2D[LightmapSettings.lightmaps.Length];
		for(int i=0; i<lightmaps.Length; i++)
		{
			lightmaps[i] = LightmapSettings.lightmaps[i].lightmapFar;
		}
		
		renderLightmapIndexList = new int[renders.Length];
		for(int j=0; j<renderLightmapIndexList.Length; j++)
		{
			renderLightmapIndexList[j] = renders[j].lightmapIndex;
		}
		
		renderLightmapRects = new Vector4[renders.Length];
		for(int k=0; k<renderLightmapRects.Length; k++)
		{
			renderLightmapRects[k] = renders[k].lightmapTilingOffset;
		}
	}

	public void setToThisLightmap()
	{
		// A length mismatch means nothing was captured or renders changed since capture.
		if(renderLightmapIndexList.Length != renders.Length)
		{
			Debug.LogError("hasn't get lightmap data");
			return;
		}

		if(lightmaps == null || lightmaps.Length == 0 || lightmaps[0] == null)
		{
			Debug.LogError("lightmaps is invalid");
			return;
		}
		
		// Only far lightmaps are filled in the new LightmapData entries.
		LightmapData[] tempLightmapData = new LightmapData[lightmaps.Length];
		for(int j=0; j<tempLightmapData.Length; j++)
		{
			tempLightmapData[j] = new LightmapData();
			tempLightmapData[j].lightmapFar = lightmaps[j];
		}
		// The new lightmap array is set before the renderer indices, which point into it.
		LightmapSettings.lightmaps = tempLightmapData;

		for(int i=0; i<renderLightmapIndexList.Length; i++)
		{
			renders[i].lightmapIndex = renderLightmapIndexList[i];
		}
		for(int i=0; i<renderLightmapRects.Length; i++)
		{
			renders[i].lightmapTilingOffset = renderLightmapRects[i];
		}
	}
	

	
}
