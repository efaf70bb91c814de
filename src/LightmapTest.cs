/*
 * Copies the scene's lightmap textures, lightmap mode and baked color space into inspector fields
 * at start; setting setNullScaleTex clears every near lightmap and assigns the array back.
 */
using UnityEngine;

public class LightmapTest : MonoBehaviour
{
	/// <summary>
	/// NonSerialized keeps this array out of the inspector and serialization.
	/// </summary>
	[System.NonSerialized]
	public LightmapData[] lmpDatas;
	public Texture2D[] lightMapTexs;
	public Texture2D[] lightMapScaleTexs;
	public LightmapsMode mode;
	public ColorSpace colorSpace;
	
	public bool setNullScaleTex;
	
	void Start () 
	{
		lmpDatas = LightmapSettings.lightmaps;
		
		lightMapTexs = new Texture2D[lmpDatas.Length];
		lightMapScaleTexs = new Texture2D[lmpDatas.Length];
		for(int i=0; i<lightMapTexs.Length; i++)
		{
			lightMapTexs[i] = lmpDatas[i].lightmapFar;
			lightMapScaleTexs[i] = lmpDatas[i].lightmapNear;
		}
		
		mode = LightmapSettings.lightmapsMode;
		colorSpace = LightmapSettings.bakedColorSpace;
		
	}
	
	void Update () 
	{
		if(setNullScaleTex)
		{
			// The flag resets itself, so the clearing runs once each time it is set.
			setNullScaleTex = false;
			for(int i=0; i<lmpDatas.Length; i++)
			{
				lmpDatas[i].lightmapNear = null;
				
				lightMapScaleTexs[i] = lmpDatas[i].lightmapNear;
			}
			LightmapSettings.lightmaps = lmpDatas;
		}
	}
}
