using System;
using UnityEngine;
using Xunit;

public class HighwayTests
{
	[Fact]
	public void ScratchCarPrefabs()
	{
		TestGame.freshData();
		for (int i = 1; i <= 5; i++)
		{
			GameObject car = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Highway/Car_" + i + "_Root"));
			car.SetActiveRecursively(true);
			Assert.NotNull(car.GetComponent<P_WeaponHolderPointGetter>().holderPoint);
			Assert.NotNull(MonoInstance<H_Car>.instance);
			Assert.Equal(2, MonoInstance<H_Car>.instance.forwardWheels.Length);
			Assert.Equal(LayerMask.NameToLayer("H_Car"), MonoInstance<H_Car>.instance.gameObject.layer);
			Assert.Same(car.transform, MonoInstance<H_Car>.instance.carRoot);
			Assert.NotNull(Resources.Load("Highway/gun" + i + "_point"));
			Assert.NotNull(Resources.Load("Highway/rocket" + i + "_Point"));
			GameHost.frame();
			UnityEngine.Object.Destroy(car);
			GameHost.frame();
		}
		Assert.Empty(EngineHost.Errors);
	}
}
