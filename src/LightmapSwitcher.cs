/*
 * Holds an inspector-assigned array of LightmapPack components.
 */
using UnityEngine;

public class LightmapSwitcher : MonoBehaviour
{
	public LightmapPack[] lightmapPacks;

	private void setToLightmap(LightmapPack pack)
	{
	}
	
	void Start ()
	{
	}
}
