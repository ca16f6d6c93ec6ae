/*
 * Tests the level scripts in small scenes built with the Scene helpers. The scripts cover trees
 * that fall or are freed, area gizmos, guide arrows, the timed challenge finish, explosions, a
 * falling rock, hooking, the final hook scene and the joint that frees the jeep. Tests fire
 * triggers and collisions with Enter, Exit and Hit and advance time with Run. They then assert on
 * bodies, tags, layers, PlayerPrefs, the reported score, UI text and the pause menu's GameFinished
 * and pause flags. Objects the scripts look up by name or tag are created under exactly those
 * names.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class LevelTests : Scene
{
	[Fact]
	public void AgacKiranTipsOverATreeHitFastEnough()
	{
		RCCCarControllerV2 car = Truck();
		car.gameObject.AddComponent<AudioSource>();
		AgacKiran kiran = car.gameObject.AddComponent<AgacKiran>();
		kiran.Crash = new[] { Clip("crack") };
		GameObject tree = Obj("tree15 (3)");
		GameObject trunk = Obj("Trunk", "Untagged", tree);
		// At a speed of 0.2 the tree keeps no body. At 0.5 the hit counts: the tree above the
		// trunk gets tag Terrain and a 200 mass body, and one crash sound plays.
		car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0.2f);
		Hit(kiran, trunk);
		Assert.Null(tree.GetComponent<Rigidbody>());
		car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0.5f);
		Hit(kiran, trunk);
		Assert.Equal("Terrain", tree.tag);
		Assert.Equal(200f, tree.GetComponent<Rigidbody>().mass);
		Assert.Single(car.GetComponent<AudioSource>().played);
		// The fallen tree is still there after one second and gone after ten more.
		Run(1f);
		Assert.True(GameObject.Find("tree15 (3)"));
		Run(10f);
		Assert.False(GameObject.Find("tree15 (3)"));
	}

	[Fact]
	public void AgaclarFreesEveryTreeWhenABodyHitsIt()
	{
		GameObject group = Obj("Agaclar");
		Agaclar agaclar = group.AddComponent<Agaclar>();
		GameObject oak = Obj("Oak", "Untagged", group);
		oak.AddComponent<Agac>();
		oak.AddComponent<Rigidbody>().isKinematic = true;
		Obj("Pine", "Untagged", group).AddComponent<Agac>();
		group.isStatic = oak.isStatic = true;
		// The ground has no body, so hitting it frees nothing.
		Hit(agaclar, Obj("Ground"));
		Assert.True(oak.GetComponent<Rigidbody>().isKinematic);
		Hit(agaclar, Add<Rigidbody>("Truck").gameObject);
		// A hit from a body frees the whole group: static flags cleared, kinematic off, and Pine,
		// which had no body, gets a moving one.
		Assert.False(oak.GetComponent<Rigidbody>().isKinematic || oak.isStatic || group.isStatic);
		Assert.False(GameObject.Find("Pine").GetComponent<Rigidbody>().isKinematic);
		// Debug.errors also collects SendMessage calls that found no receiver, so an empty list
		// means every message was handled.
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void AreaColorDrawsItsSphereInItsColourWithHalfTheHeight()
	{
		AreaColor area = Add<AreaColor>("Area");
		area.myColor = Color.red;
		area.transform.position = new Vector3(1f, 2f, 3f);
		area.transform.localScale = new Vector3(1f, 4f, 1f);
		area.SendMessage("OnDrawGizmos");
		// The sphere's radius of 2 is half the y scale of 4.
		Assert.Equal(("Sphere", new Vector3(1f, 2f, 3f), new Vector3(1f, 2f, 3f), 2f, Color.red), Gizmos.last);
		area.SendMessage("OnDrawGizmosSelected");
		Assert.Equal(("WireSphere", 2f, Color.green), (Gizmos.last.shape, Gizmos.last.radius, Gizmos.last.color));
	}

	[Fact]
	public void SeenArrowChildSpawnsOneGuideArrowAlongThePath()
	{
		DirectorScript director = Add<DirectorScript>("Director");
		director.Path = new[] { Obj("P0").transform, Obj("P1").transform };
		director.Path[1].position = new Vector3(0f, 0f, 10f);
		director.Speed = 0.5f;
		director.Scale = 2f;
		director.Waiter = 3f;
		director.myColor = Color.red;
		GameObject arrow = Prefab("Arrow");
		arrow.AddComponent<ArrowScript>();
		Obj("Head", "Untagged", arrow).AddComponent<MeshRenderer>();
		Obj("Tail", "Untagged", arrow).AddComponent<MeshRenderer>();
		director.Arrow = arrow;
		ArrowChild child = Obj("Sign", "Untagged", director.gameObject).AddComponent<ArrowChild>();
		Run(0.1f);
		child.SendMessage("OnWillRenderObject");
		Run(1f, 0.5f);
		// The prefab is inactive and skipped by FindObjectsOfType, so the single result is the
		// spawned copy.
		ArrowScript spawned = (ArrowScript)Assert.Single(Object.FindObjectsOfType(typeof(ArrowScript)));
		Assert.Equal(new Vector3(0f, 0f, 2.5f), spawned.transform.position);
		Assert.Equal(1f, spawned.transform.localScale.x, 4);
		// The copy's head takes the director's colour, while the prefab's head stays white.
		Assert.Equal(Color.red, spawned.transform.GetChild(0).GetComponent<MeshRenderer>().material.color);
		Assert.Equal(Color.white, arrow.transform.GetChild(0).GetComponent<MeshRenderer>().material.color);
		// A second render event while an arrow exists spawns no second one. The scale then goes
		// from 1 to 2, back to 1, and the arrow is destroyed.
		child.SendMessage("OnWillRenderObject");
		Run(0.5f, 0.5f);
		Assert.Single(Object.FindObjectsOfType(typeof(ArrowScript)));
		Assert.Equal(2f, spawned.transform.localScale.x, 4);
		Run(0.5f, 0.5f);
		Assert.Equal(1f, spawned.transform.localScale.x, 4);
		Run(0.5f, 0.5f);
		Assert.False(spawned.gameObject);
	}

	/// <summary>
	/// Creates the objects ChallangeFinisher finds by name. Counter starts inactive under Sayacs,
	/// and the test expects it to be shown once the run starts.
	/// </summary>
	static ChallangeFinisher Finish()
	{
		Obj("Counter", "Untagged", Obj("Sayacs")).SetActive(false);
		Add<Text>("FilText");
		Add<RawImage>("Rotate1");
		Add<RawImage>("Rotate2");
		Add<Image>("FillerT");
		return Add<ChallangeFinisher>("Finish");
	}

	[Fact]
	public void ChallangeFinisherTimesTheRunStoresTheBestAndFinishes()
	{
		ChallangeFinisher finish = Finish();
		GameObject counter = GameObject.Find("Sayacs").transform.GetChild(0).gameObject;
		Text text = GameObject.Find("FilText").GetComponent<Text>();
		RCCCarControllerV2 car = Truck();
		car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 5f);
		PauseResumeMenu menu = Menu();
		Info();
		finish.AchivCode = "board";
		// The local user is authenticated before the run, and the test then expects a reported
		// score.
		Social.localUser.Authenticate(success => { });
		Run(3f, 0.5f);
		Assert.True(counter.activeSelf);
		Assert.Equal("00:03", text.text);
		Enter(finish, car.gameObject);
		// The key is Challange followed by the level and LevelState. Both are 0 here, giving
		// Challange00, while level 3 with state 1 gives Challange31. The 3 s run is reported as
		// 3000.
		Assert.Equal(3f, PlayerPrefs.GetFloat("Challange00"));
		Assert.Equal(3000, Social.reportedScore);
		Assert.False(car.canControl);
		Assert.Equal(Vector3.zero, car.GetComponent<Rigidbody>().velocity);
		Assert.True(menu.GameFinished && menu.pause);
		// After the finish, the time scale is 0, so further frames leave the timer at 00:03.
		Run(2f, 0.5f);
		Assert.Equal("00:03", text.text);
		Assert.Equal(0f, Time.timeScale);
	}

	/// <summary>
	/// A stored 2 beats the run's 3 and stays. A stored 5 is replaced by 3.
	/// </summary>
	[Theory]
	[InlineData(2f, 2f)]
	[InlineData(5f, 3f)]
	public void ChallangeFinisherKeepsOnlyTheLowerTime(float stored, float best)
	{
		ChallangeFinisher finish = Finish();
		Application.loadedLevel = 3;
		PlayerPrefs.SetInt("LevelState", 1);
		PlayerPrefs.SetFloat("Challange31", stored);
		RCCCarControllerV2 car = Truck();
		Menu();
		Run(3f, 0.5f);
		Enter(finish, car.gameObject);
		Assert.Equal(best, PlayerPrefs.GetFloat("Challange31"));
	}

	[Fact]
	public void ExplosionBigGoesOffOnceWhenThePlayerEnters()
	{
		Add<Camera>("Main Camera", "MainCamera");
		ExplosionBig bomb = Add<ExplosionBig>("Bomb");
		bomb.gameObject.AddComponent<AudioSource>();
		bomb.Sounds = new[] { Clip("fuse"), Clip("blast") };
		GameObject blast = Obj("Blast", "Untagged", bomb.gameObject);
		blast.SetActive(false);
		Rigidbody rock = Add<Rigidbody>("Rock");
		rock.isKinematic = true;
		rock.transform.position = new Vector3(0f, 0f, 2f);
		bomb.myObjects = new[] { rock };
		bomb.force = 1000f;
		bomb.radius = 10f;
		// A deer is not the player, so nothing goes off.
		Enter(bomb, Obj("Deer"));
		Run(2f);
		Assert.Empty(bomb.GetComponent<AudioSource>().played);
		Enter(bomb, Truck().gameObject);
		Run(2f);
		Assert.Equal(2, bomb.GetComponent<AudioSource>().played.Count);
		Assert.True(blast.activeSelf);
		// The bomb sits at the origin and the rock at z 2, so the blast pushes it along +z.
		Assert.False(rock.isKinematic);
		Assert.True(rock.velocity.z > 0f);
		// A second entry by the truck plays no more sounds.
		Enter(bomb, GameObject.Find("Truck"));
		Run(2f);
		Assert.Equal(2, bomb.GetComponent<AudioSource>().played.Count);
	}

	[Fact]
	public void FellRockTarikDropsTheRockOnceAndFreezesItAgain()
	{
		Add<Camera>("Main Camera", "MainCamera");
		Rigidbody rock = Add<Rigidbody>("DusecekKaya");
		rock.isKinematic = true;
		rock.gameObject.AddComponent<AudioSource>().clip = Clip("rumble");
		FellRockTarik zone = Add<FellRockTarik>("Zone");
		GameObject truck = Truck().gameObject;
		// The rock is released and rumbles on the first entry, is frozen again between 4.9 s and
		// 5.1 s, and is not released by a later entry.
		Enter(zone, truck);
		Assert.False(rock.isKinematic);
		Assert.Equal("rumble", Assert.Single(rock.GetComponent<AudioSource>().played).name);
		Run(4.9f);
		Assert.False(rock.isKinematic);
		Run(0.2f);
		Assert.True(rock.isKinematic);
		Enter(zone, truck);
		Assert.True(rock.isKinematic);
	}

	[Fact]
	public void FinalizerMovesTheTruckHooksTheTargetAndFinishesWhenItTilts()
	{
		RCCCarControllerV2 car = Truck();
		car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 5f);
		GameObject canvas = Obj("Canvas");
		Obj("Button", "Untagged", canvas);
		Image dark = Obj("MenuDarkPanel", "Untagged", canvas).AddComponent<Image>();
		dark.color = new Color(0f, 0f, 0f, 0f);
		Obj("TruckHookPoint", "Untagged", car.gameObject);
		GameObject target = Obj("BigTree", "LastTarget");
		Obj("AgacHookP", "Untagged", target).transform.position = new Vector3(5f, 8f, 20f);
		Obj("FinalPos").transform.position = new Vector3(5f, 0f, 5f);
		Obj("FinalPosC").transform.position = new Vector3(5f, 3f, -5f);
		Obj("Sign", "CanDelete");
		GameObject camera = Obj("Main Camera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<SmoothFollow>();
		camera.AddComponent<RCCCameraOrbit>();
		camera.AddComponent<Kamera>();
		Obj("Kills", "Untagged", Obj("OutCamKills"));
		PauseResumeMenu menu = Menu();
		Text info = Info();
		Finalizer finalizer = Add<Finalizer>("Finalizer");
		LineRenderer line = finalizer.gameObject.AddComponent<LineRenderer>();
		finalizer.KopmaAcisi = 30f;
		Run(0.1f);
		Enter(finalizer, car.gameObject);
		// Within a second of entering, the truck stops and the dark panel goes opaque behind
		// Button at child index 1. The three camera scripts are disabled, and the CanDelete sign
		// is removed.
		Run(1f);
		Assert.Equal(Vector3.zero, car.GetComponent<Rigidbody>().velocity);
		Assert.Equal(1f, dark.color.a);
		Assert.Same(dark.transform, canvas.transform.GetChild(1));
		Assert.False(camera.GetComponent<Kamera>().enabled || camera.GetComponent<SmoothFollow>().enabled || camera.GetComponent<RCCCameraOrbit>().enabled);
		Assert.False(GameObject.Find("Sign"));
		// About three seconds after entering, the truck stands at FinalPos and the camera at
		// FinalPosC.
		Run(2.1f);
		Assert.Equal(new Vector3(5f, 0f, 5f), car.transform.position);
		Assert.Equal(new Vector3(5f, 3f, -5f), camera.transform.position);
		// After another 1.1 s, the tree is hinged to the truck, the panel is clear and moved to
		// the first child, and the line ends at AgacHookP.
		Run(1.1f);
		Assert.Equal("Pull the tree down.", info.text);
		Assert.Same(car.GetComponent<Rigidbody>(), target.GetComponent<HingeJoint>().connectedBody);
		Assert.Equal(0f, dark.color.a);
		Assert.Same(dark.transform, canvas.transform.GetChild(0));
		Assert.Equal(new Vector3(5f, 8f, 20f), line.points[1]);
		// A tilt of -20 (read back as 340) stays inside the 30 degree KopmaAcisi, so the hinge
		// stays. A tilt of 40 breaks it.
		target.transform.localEulerAngles = new Vector3(-20f, 0f, 0f);
		Run(0.5f);
		Assert.NotNull(target.GetComponent<HingeJoint>());
		target.transform.localEulerAngles = new Vector3(40f, 0f, 0f);
		Run(0.1f);
		Assert.Null(target.GetComponent<HingeJoint>());
		// The level finishes between 2.1 s and 2.4 s after the hinge is removed.
		Run(2.1f);
		Assert.False(menu.GameFinished);
		Run(0.3f);
		Assert.True(menu.GameFinished && menu.pause);
	}

	[Fact]
	public void Level1LakeGameHooksTheTreeAndFinishesFiveSecondsLater()
	{
		RCCCarControllerV2 car = Truck();
		Add<TruckHookMsg>("TruckHookMsg");
		Text info = Info();
		PauseResumeMenu menu = Menu();
		Rigidbody tree = Add<Rigidbody>("LakeTree");
		tree.transform.position = new Vector3(0f, 0f, 6f);
		Level1LakeGame lake = Add<Level1LakeGame>("Lake");
		lake.myAgac = tree.gameObject.AddComponent<ConfigurableJoint>();
		// Entering sets the tree joint's breakForce to 10, hinges the tree to the truck and takes
		// away control. The finish comes between 4.9 s and 5.1 s later.
		Enter(lake, car.gameObject);
		Assert.Equal(10f, lake.myAgac.breakForce);
		Assert.Same(car.GetComponent<Rigidbody>(), tree.GetComponent<HingeJoint>().connectedBody);
		Assert.Equal("Hooked.", info.text);
		Assert.False(car.canControl);
		Run(4.9f);
		Assert.False(menu.GameFinished);
		Run(0.2f);
		Assert.True(menu.GameFinished && menu.pause);
	}

	[Fact]
	public void HookButtonHooksTheNearestBodyInReachButNotTheTrucksOwn()
	{
		RCCCarControllerV2 car = Truck();
		Rigidbody hood = Obj("kapot", "Untagged", car.gameObject).AddComponent<Rigidbody>();
		Add<TruckHookMsg>("TruckHookMsg");
		Text info = Info();
		GancaDummesi button = Add<GancaDummesi>("HookButton");
		Rigidbody log = Add<Rigidbody>("Log");
		log.transform.position = new Vector3(0f, 0f, 20f);
		Run(0.1f);
		// The log at z 20 is out of reach.
		button.SendMessage("Basildi");
		Assert.Equal("Nothing in reach to hook.", info.text);
		Assert.Null(log.GetComponent<HingeJoint>());
		log.transform.position = new Vector3(0f, 0f, 6f);
		Rigidbody stone = Add<Rigidbody>("Stone");
		stone.transform.position = new Vector3(3f, 0f, 0f);
		// With the stone at 3 units and the log at 6, only the nearer stone is hooked. The hood,
		// which is the truck's own child body, never is.
		button.SendMessage("Basildi");
		Assert.Same(car.GetComponent<Rigidbody>(), stone.GetComponent<HingeJoint>().connectedBody);
		Assert.Null(log.GetComponent<HingeJoint>());
		Assert.Null(hood.GetComponent<HingeJoint>());
		Assert.Equal("Hooked.", info.text);
	}

	[Fact]
	public void HookButtonRemovesItselfInALevelWithoutHooks()
	{
		// With no truck and no TruckHookMsg in the scene, the button removes its own object within
		// one frame.
		Add<GancaDummesi>("HookButton");
		Run(0.1f);
		Assert.False(GameObject.Find("HookButton"));
	}

	[Fact]
	public void KillJointFreesTheJeepAndMovesTheTruckOnce()
	{
		RCCCarControllerV2 car = Truck();
		Add<CamObject>("CamObject", "CamObject");
		Add<ConfigurableJoint>("JeepSink");
		Obj("CubeLiner");
		Image dark = Add<Image>("MenuDarkPanel");
		GearShifter shifter = Add<GearShifter>("Shifter");
		shifter.gameObject.AddComponent<AudioSource>();
		shifter.myClips = new[] { Clip("clunk") };
		for (int i = 0; i < 4; i++)
			Obj("Mark" + i, "Untagged", shifter.gameObject);
		KillJoint zone = Add<KillJoint>("Zone");
		zone.myS = shifter;
		Obj("Marker", "Untagged", zone.gameObject).transform.position = new Vector3(50f, 0f, 50f);
		Run(0.1f);
		Enter(zone, car.gameObject);
		// One frame after entering, the jeep's joint and CubeLiner are gone, and the truck is set
		// to rear drive with manual gears.
		Run(0.1f);
		Assert.Null(GameObject.Find("JeepSink").GetComponent<ConfigurableJoint>());
		Assert.False(GameObject.Find("CubeLiner"));
		Assert.True(car.rwd && !car.automaticGear);
		// After one second the truck stands at the zone's Marker, the dark panel is opaque, and
		// control and physics are back. The panel clears 1.5 s later.
		Run(1f);
		Assert.Equal(new Vector3(50f, 0f, 50f), car.transform.position);
		Assert.Equal(1f, dark.color.a);
		Assert.True(car.canControl && !car.GetComponent<Rigidbody>().isKinematic);
		Run(1.5f);
		Assert.Equal(0f, dark.color.a);
		// A second entry only has to run without an exception.
		Enter(zone, car.gameObject);
	}
}
