/*
 * Builds an object with a renderer and a three-texture frame animation at a 0.1 s rate, then steps
 * the host clock to check which texture the material shows.
 */
using UnityEngine;
using Xunit;

public class RegulatorTests : GameTest
{
	// FrameTextureAnimation moves one frame each time its Regulator's period has passed.
	[Fact]
	public void AFrameAnimationStepsOncePerPeriod()
	{
		GameObject go = GameHost.createObject("anim");
		go.AddComponent<MeshRenderer>();
		FrameTextureAnimation anim = go.AddComponent<FrameTextureAnimation>();
		Texture[] textures = { new Texture(), new Texture(), new Texture() };
		anim.textures = textures;
		anim.rate = 0.1f;
		go.SetActive(true);

		Material material = go.renderer.material;
		GameHost.wait(GameHost.STEP * 2);
		Assert.Null(material.mainTexture);
		// After one period it shows textures[1]; two periods later it has passed textures[2] and
		// wrapped to textures[0].
		GameHost.wait(0.1f);
		Assert.Same(textures[1], material.mainTexture);
		GameHost.wait(0.2f);
		Assert.Same(textures[0], material.mainTexture);
	}
}
