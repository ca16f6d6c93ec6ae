using UnityEngine;
using Xunit;

public class JobTests : Scene
{
	[Fact]
	public void DestroyerRemovesItsObjectAfterMyTime()
	{
		Destroyer destroyer = Add<Destroyer>("Smoke");
		destroyer.myTime = 2f;
		Run(1.9f);
		Assert.True(GameObject.Find("Smoke"));
		Run(0.2f);
		Assert.False(GameObject.Find("Smoke"));
	}
}
