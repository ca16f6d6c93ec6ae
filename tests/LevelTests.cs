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
		car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0.2f);
		Hit(kiran, trunk);
		Assert.Null(tree.GetComponent<Rigidbody>());
		car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0.5f);
		Hit(kiran, trunk);
		Assert.Equal("Terrain", tree.tag);
		Assert.Equal(200f, tree.GetComponent<Rigidbody>().mass);
		Assert.Single(car.GetComponent<AudioSource>().played);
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
		Hit(agaclar, Obj("Ground"));
		Assert.True(oak.GetComponent<Rigidbody>().isKinematic);
		Hit(agaclar, Add<Rigidbody>("Truck").gameObject);
		Assert.False(oak.GetComponent<Rigidbody>().isKinematic || oak.isStatic || group.isStatic);
		Assert.False(GameObject.Find("Pine").GetComponent<Rigidbody>().isKinematic);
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
		ArrowScript spawned = (ArrowScript)Assert.Single(Object.FindObjectsOfType(typeof(ArrowScript)));
		Assert.Equal(new Vector3(0f, 0f, 2.5f), spawned.transform.position);
		Assert.Equal(1f, spawned.transform.localScale.x, 4);
		Assert.Equal(Color.red, spawned.transform.GetChild(0).GetComponent<MeshRenderer>().material.color);
		Assert.Equal(Color.white, arrow.transform.GetChild(0).GetComponent<MeshRenderer>().material.color);
		child.SendMessage("OnWillRenderObject");
		Run(0.5f, 0.5f);
		Assert.Single(Object.FindObjectsOfType(typeof(ArrowScript)));
		Assert.Equal(2f, spawned.transform.localScale.x, 4);
		Run(0.5f, 0.5f);
		Assert.Equal(1f, spawned.transform.localScale.x, 4);
		Run(0.5f, 0.5f);
		Assert.False(spawned.gameObject);
	}

	[Fact]
	public void ChallangeFinisherTimesTheRunStoresTheBestAndFinishes()
	{
		GameObject counter = Obj("Counter", "Untagged", Obj("Sayacs"));
		counter.SetActive(false);
		Text text = Add<Text>("FilText");
		Add<RawImage>("Rotate1");
		Add<RawImage>("Rotate2");
		Add<Image>("FillerT");
		RCCCarControllerV2 car = Truck();
		car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 5f);
		PauseResumeMenu menu = Menu();
		Info();
		ChallangeFinisher finish = Add<ChallangeFinisher>("Finish");
		finish.AchivCode = "board";
		Social.localUser.Authenticate(success => { });
		Run(3f, 0.5f);
		Assert.True(counter.activeSelf);
		Assert.Equal("00:03", text.text);
		Enter(finish, car.gameObject);
		Assert.Equal(3f, PlayerPrefs.GetFloat("Challange00"));
		Assert.Equal(3000, Social.reportedScore);
		Assert.False(car.canControl);
		Assert.Equal(Vector3.zero, car.GetComponent<Rigidbody>().velocity);
		Assert.True(menu.GameFinished && menu.pause);
		Run(2f, 0.5f);
		Assert.Equal("00:03", text.text);
		Assert.Equal(0f, Time.timeScale);
	}

	[Theory]
	[InlineData(2f, 2f)]
	[InlineData(5f, 3f)]
	public void ChallangeFinisherKeepsOnlyTheLowerTime(float stored, float best)
	{
		Obj("Counter", "Untagged", Obj("Sayacs"));
		Add<Text>("FilText");
		Add<RawImage>("Rotate1");
		Add<RawImage>("Rotate2");
		Add<Image>("FillerT");
		Application.loadedLevel = 3;
		PlayerPrefs.SetInt("LevelState", 1);
		PlayerPrefs.SetFloat("Challange31", stored);
		RCCCarControllerV2 car = Truck();
		Menu();
		ChallangeFinisher finish = Add<ChallangeFinisher>("Finish");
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
		Enter(bomb, Obj("Deer"));
		Run(2f);
		Assert.Empty(bomb.GetComponent<AudioSource>().played);
		Enter(bomb, Truck().gameObject);
		Run(2f);
		Assert.Equal(2, bomb.GetComponent<AudioSource>().played.Count);
		Assert.True(blast.activeSelf);
		Assert.False(rock.isKinematic);
		Assert.True(rock.velocity.z > 0f);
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
}
