/*
 * Tests the camera scripts in small scenes built with the shared Scene helpers. Each test sets
 * inspector fields, runs frames, and then drives the scripts with messages such as Press, GetPos
 * or Reverse, or with trigger entries and exits. It then reads back positions, Euler angles,
 * flags, info text, render settings and audio components. Several asserts rely on the stub maths,
 * for example Euler angles that read back in 0 to 360.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class CameraTests : Scene
{
	static CamObject Rig() => Add<CamObject>("CamObject", "CamObject");

	[Fact]
	public void ActionCamChangerSetsTheZoneOffsetAndRestoresItOnLeaving()
	{
		CamObject rig = Rig();
		rig.transform.localPosition = new Vector3(0f, 2f, -6f);
		ActionCamChanger zone = Add<ActionCamChanger>("Zone");
		zone.Poses = new Vector3(1f, 5f, 0f);
		zone.Rots = new Vector3(30f, 0f, 0f);
		GameObject truck = Truck().gameObject;
		Run(0.1f);
		// A rock is not the player, so the rig keeps its starting offset.
		Enter(zone, Obj("Rock"));
		Assert.Equal(new Vector3(0f, 2f, -6f), rig.myPos);
		// The second entry checks that a repeated entry still leaves the zone's values in place.
		Enter(zone, truck);
		Enter(zone, truck);
		Assert.Equal(new Vector3(1f, 5f, 0f), rig.myPos);
		Assert.Equal(new Vector3(30f, 0f, 0f), rig.myRot);
		// On leaving, the position returns to the saved offset, but the rotation goes to zero
		// rather than to a saved value.
		Exit(zone, truck);
		Assert.Equal(new Vector3(0f, 2f, -6f), rig.myPos);
		Assert.Equal(Vector3.zero, rig.myRot);
	}

	[Fact]
	public void CamButtonTogglesTheViewAndTheLock()
	{
		Kamera kamera = Add<Kamera>("Main Camera", "MainCamera");
		// With the script disabled, the stub Host calls neither its Start nor its Update. Inside
		// then changes only through the button's Press messages.
		kamera.enabled = false;
		CamObject rig = Rig();
		Text info = Info();
		CamButton button = Add<CamButton>("CamButton");
		Run(0.1f);
		button.SendMessage("Press");
		Assert.True(kamera.Inside);
		button.SendMessage("Press");
		Assert.False(kamera.Inside);
		button.SendMessage("LockCam");
		Assert.True(rig.camLock);
		Assert.Equal("Camera locked.", info.text);
		button.SendMessage("LockCam");
		Assert.False(rig.camLock);
		Assert.Equal("Camera unlocked.", info.text);
		// An unknown key is shown as the key text itself.
		info.SendMessage("LangThis", "NoSuchKey");
		Assert.Equal("NoSuchKey", info.text);
	}

	[Fact]
	public void CamObjectEasesToNewOffsetsAndHoldsTargetsWhileReversing()
	{
		CamObject rig = Rig();
		Run(0.1f);
		rig.SendMessage("GetPos", new Vector3(0f, 1f, 4f));
		rig.SendMessage("GetRot", new Vector3(0f, 90f, 0f));
		// Five seconds is long enough for the eased offset to settle within 0.01 of the target.
		Run(5f);
		Assert.True(Vector3.Distance(rig.transform.localPosition, new Vector3(0f, 1f, 4f)) < 0.01f);
		Assert.Equal(90f, rig.transform.localEulerAngles.y, 1);
		// While reversing, the new yaw target of 45 is held back and the rig turns to 180. After
		// Forward it eases to the held 45.
		rig.SendMessage("Reverse");
		rig.SendMessage("GetRot", new Vector3(0f, 45f, 0f));
		Run(3f);
		Assert.Equal(180f, rig.transform.localEulerAngles.y, 1);
		rig.SendMessage("Forward");
		Run(3f);
		Assert.Equal(45f, rig.transform.localEulerAngles.y, 1);
		// With the lock on, the rig goes to (0, 2, 0) no matter what GetPos asked for earlier.
		rig.camLock = true;
		Run(3f);
		Assert.True(Vector3.Distance(rig.transform.localPosition, new Vector3(0f, 2f, 0f)) < 0.01f);
	}

	[Fact]
	public void CamUnderWaterSwitchesFogAndFiltersOnlyAtQualityTwoOrMore()
	{
		RenderSettings.fogColor = Color.white;
		RenderSettings.fogDensity = 0.01f;
		CamUnderWater cam = Add<CamUnderWater>("Main Camera");
		GameObject screen = Obj("WaterScreen", "Untagged", cam.gameObject);
		AudioListener listener = cam.gameObject.AddComponent<AudioListener>();
		AudioLowPassFilter filter = cam.gameObject.AddComponent<AudioLowPassFilter>();
		cam.FogUnderWater = Color.green;
		cam.UnderWaterFogDist = 0.2f;
		cam.UnderCutOff = 800f;
		cam.UnderWater = true;
		// At quality 1 the underwater state changes nothing. At quality 2 the fog, the cutoff and
		// the screen switch over.
		PlayerPrefs.SetInt("Quality", 1);
		Run(0.1f);
		Assert.Equal(Color.white, RenderSettings.fogColor);
		Assert.False(screen.activeSelf);
		PlayerPrefs.SetInt("Quality", 2);
		Run(0.1f);
		Assert.Equal(Color.green, RenderSettings.fogColor);
		Assert.Equal(0.2f, RenderSettings.fogDensity);
		Assert.Equal(800f, filter.cutoffFrequency);
		Assert.True(screen.activeSelf);
		// On surfacing, the fog goes back to the values set before the camera was added, and the
		// cutoff goes to 5000.
		cam.UnderWater = false;
		Run(0.1f);
		Assert.Equal(Color.white, RenderSettings.fogColor);
		Assert.Equal(0.01f, RenderSettings.fogDensity);
		Assert.Equal(5000f, filter.cutoffFrequency);
		Assert.False(screen.activeSelf);

		// With no Audio pref, GetInt gives 0 and the listener is switched off. A value of 1
		// switches it on.
		cam.AudioSet();
		Assert.False(listener.enabled);
		PlayerPrefs.SetInt("Audio", 1);
		cam.AudioSet();
		Assert.True(listener.enabled);
	}

	[Fact]
	public void InnerCamPEasesTheYawAndKeepsItWithinNinety()
	{
		InnerCamP cam = Add<InnerCamP>("InnerCam");
		cam.Roty = 30f;
		Run(5f);
		Assert.Equal(30f, cam.transform.localEulerAngles.y, 1);
		// Asked for -120, the yaw is held at -89, which the transform reads back as 271 (that is,
		// -89 + 360).
		cam.Roty = -120f;
		Run(10f);
		Assert.Equal(-89f, cam.Roty);
		Assert.Equal(271f, cam.transform.localEulerAngles.y, 1);
	}

	/// <summary>
	/// The inner point hangs under a Cabin child of the truck, so moving the truck moves the camera
	/// target with it.
	/// </summary>
	static Kamera Camera(RCCCarControllerV2 car)
	{
		GameObject camera = Obj("Main Camera", "MainCamera");
		camera.AddComponent<SmoothFollow>();
		Kamera kamera = camera.AddComponent<Kamera>();
		kamera.CamInnerPos = Obj("CamInnerPos", "Untagged", Obj("Cabin", "Untagged", car.gameObject)).transform;
		kamera.CamInnerPos.position = new Vector3(0f, 1.5f, 0.5f);
		Obj("Kills", "Untagged", Obj("OutCamKills"));
		return kamera;
	}

	[Fact]
	public void KameraRidesTheTruckInside()
	{
		RCCCarControllerV2 car = Truck();
		Kamera kamera = Camera(car);
		kamera.Inside = true;
		Run(0.2f);
		Assert.Equal(new Vector3(0f, 1.5f, 0.5f), kamera.transform.position);
		Assert.False(kamera.GetComponent<SmoothFollow>().enabled);
		// Inside the truck, the Kills object under OutCamKills stays active. The outside test
		// expects it to be hidden.
		Assert.True(GameObject.Find("Kills"));
		car.transform.position = new Vector3(10f, 0f, 0f);
		Run(0.1f);
		Assert.Equal(new Vector3(10f, 1.5f, 0.5f), kamera.transform.position);
	}

	[Fact]
	public void KameraFadesWhatBlocksTheViewOutside()
	{
		RCCCarControllerV2 car = Truck();
		Kamera kamera = Camera(car);
		// The camera is at z -10 and the tagged water is at z -7. The water is not faded, because
		// MatChanger is added only to blockers that are not water.
		kamera.transform.position = new Vector3(0f, 0f, -10f);
		GameObject water = Obj("Lake", "Water");
		water.transform.position = new Vector3(0f, 0f, -7f);
		water.AddComponent<Collider>();
		water.AddComponent<MeshRenderer>();
		Run(0.1f);
		Assert.Null(water.GetComponent<MatChanger>());
		// The wall at z -5 blocks the view. The wall and its child Ivy both move to layer 2 with
		// alpha 0.3, while the truck itself is never faded.
		water.transform.position = new Vector3(0f, 0f, -3f);
		GameObject wall = Obj("Wall");
		wall.transform.position = new Vector3(0f, 0f, -5f);
		wall.AddComponent<Collider>();
		wall.AddComponent<Rigidbody>();
		wall.AddComponent<MeshRenderer>();
		GameObject ivy = Obj("Ivy", "Untagged", wall);
		ivy.AddComponent<MeshRenderer>();
		Run(0.2f);
		Assert.True(kamera.GetComponent<SmoothFollow>().enabled);
		Assert.False(GameObject.Find("Kills"));
		Assert.Equal(2, wall.layer);
		Assert.Equal(2, ivy.layer);
		Assert.Equal(0.3f, wall.GetComponent<MeshRenderer>().material.color.a);
		Assert.Equal(0.3f, ivy.GetComponent<MeshRenderer>().material.color.a);
		Assert.Null(car.GetComponent<MatChanger>());
	}
}
