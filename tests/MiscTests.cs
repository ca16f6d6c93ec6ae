/*
 * Drives small standalone components through the shared scene helpers and checks what they leave
 * behind: removed objects, console output, chosen clips, a frame-rate label, a requested level and
 * terrain texture weights. Each test adds components, advances time with Run or raises a message
 * directly, then asserts on the scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MiscTests : Scene
{
	[Fact]
	public void DestroyerRemovesItsObjectAfterMyTime()
	{
		Destroyer destroyer = Add<Destroyer>("Smoke");
		destroyer.myTime = 2f;
		// Run(1.9f) is 19 frames of 0.1 s, just short of myTime; the next Run(0.2f) brings the
		// total to 2.1 s, past it.
		Run(1.9f);
		Assert.True(GameObject.Find("Smoke"));
		Run(0.2f);
		Assert.False(GameObject.Find("Smoke"));
	}

	[Fact]
	public void CheckVisibleLogsWhenRendered()
	{
		System.IO.StringWriter output = new System.IO.StringWriter();
		System.IO.TextWriter console = System.Console.Out;
		// Console.Out is restored in finally, so a throwing SendMessage cannot leave later tests
		// writing into the buffer.
		System.Console.SetOut(output);
		try
		{
			Add<CheckVisible>("Sign").SendMessage("OnWillRenderObject");
		}
		finally
		{
			System.Console.SetOut(console);
		}
		Assert.Equal("rendered", output.ToString().Trim());
	}

	[Fact]
	public void CrashSoundPlaysRockOrWoodByWhatItHits()
	{
		CrashSound crash = Add<CrashSound>("Truck");
		AudioSource audio = crash.gameObject.AddComponent<AudioSource>();
		crash.Rocks = new[] { Clip("rock") };
		crash.Woods = new[] { Clip("wood") };
		// One frame runs before spatialBlend is checked, so the value comes from the component's
		// setup rather than the AudioSource default.
		Run(0.1f);
		Assert.Equal(1f, audio.spatialBlend);
		// "Part" counts as rock only through its parent "RockBig", and "Fence" must play nothing,
		// leaving exactly two clips in order.
		Hit(crash, Obj("Part", "Untagged", Obj("RockBig")));
		Hit(crash, Obj("pine tree 2"));
		Hit(crash, Obj("Fence"));
		Assert.Equal(new[] { "rock", "wood" }, audio.played.Select(c => c.name));
	}

	[Fact]
	public void FpsShowShowsSmoothedFramesPerSecondOrRemovesItself()
	{
		FpsShow fps = Add<FpsShow>("Fps");
		fps.mytext = Add<Text>("FpsText");
		Add<FpsShow>("NoText");
		Run(0.02f, 0.02f);
		Assert.Equal("500.0", fps.mytext.text);
		Assert.False(GameObject.Find("NoText"));
		// After 4 s of 0.02 s frames the label is expected to settle at 1 / 0.02 = 50.
		Run(4f, 0.02f);
		Assert.Equal("50.0", fps.mytext.text);
	}

	[Fact]
	public void ClosingTheShownAdLoadsTheLoadingLevel()
	{
		ReklamInterstitial ad = Add<ReklamInterstitial>("Ad");
		Run(0.1f);
		Assert.Null(Application.levelAsked);
		ad.SendMessage("Show");
		Assert.Equal("Loading", Application.levelAsked);
	}

	[Fact]
	public void TerrainSurfaceReadsTheMixAndMainTextureAtAPosition()
	{
		Terrain terrain = Add<Terrain>("Terrain");
		terrain.transform.position = new Vector3(-50f, 0f, -50f);
		terrain.terrainData = new TerrainData { size = new Vector3(100f, 10f, 100f) };
		float[,,] maps = new float[4, 4, 2];
		maps[2, 1, 0] = 0.3f;
		maps[2, 1, 1] = 0.7f;
		maps[0, 0, 0] = maps[0, 0, 1] = 0.5f;
		terrain.terrainData.SetAlphamaps(0, 0, maps);
		// The terrain spans -50 to 50, so (-20, 5) lies 30/100 across and 55/100 deep; on the 4 by
		// 4 map that is column 1, row 2, whose larger weight 0.7 makes layer 1 the main texture.
		Assert.Equal(new[] { 0.3f, 0.7f }, TerrainSurface.GetTextureMix(new Vector3(-20f, 0f, 5f)));
		Assert.Equal(1, TerrainSurface.GetMainTexture(new Vector3(-20f, 0f, 5f)));
		// Cell (0, 0) holds equal weights of 0.5, and the tie is expected to resolve to layer 0.
		Assert.Equal(0, TerrainSurface.GetMainTexture(new Vector3(-49f, 0f, -49f)));
	}
}
