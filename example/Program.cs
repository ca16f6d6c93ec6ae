// Does the engine's part for one level: builds the objects a scene would hold, with the names, tags
// and inspector values the scripts look up, holds the gas pedal down and runs frames until the
// overheated engine fails the level.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

static class Program
{
	/// <summary>
	/// Parenting happens after the object exists, so the stub Transform keeps the new object at the
	/// world origin and only rewrites its local position relative to the parent. Callers place
	/// children afterwards through localPosition.
	/// </summary>
	static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null)
	{
		GameObject g = new GameObject(name) { tag = tag };
		if (parent)
			g.transform.parent = parent.transform;
		return g;
	}

	/// <summary>
	/// Host.Live skips an inactive object, so none of its scripts start or update and Find cannot
	/// return it. It serves only as the original that Instantiate copies and activates.
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject g = Obj(name);
		g.SetActive(false);
		return g;
	}

	static void Main()
	{
		// The car's gasPedal field is pointed at this same component below, and it is pressed once
		// just before the loop.
		RCCUIController pedal = Obj("GasPedal").AddComponent<RCCUIController>();

		GameObject truck = Obj("Truck", "Player");
		truck.AddComponent<Rigidbody>().mass = 2000f;
		truck.AddComponent<AudioSource>();
		RCCCarControllerV2 car = truck.AddComponent<RCCCarControllerV2>();
		car.fwd = true;
		car.automaticGear = true;
		car.maxEngineRPM = 7000f;
		car.maxRec = 120f;
		// Once a second the console line prints EngineHeat.Heat next to this limit.
		car.HeatLimit = 3f;
		car.gasPedal = pedal;
		// The hood has its own body, hinged to the truck's. After the run its hinge limits are
		// printed as the hood's opening range.
		GameObject hood = Obj("kapot", "Untagged", truck);
		hood.transform.localPosition = new Vector3(0f, 1f, 2f);
		hood.AddComponent<Rigidbody>();
		hood.AddComponent<HingeJoint>().connectedBody = truck.GetComponent<Rigidbody>();
		Obj("CamObject", "CamObject", truck).AddComponent<CamObject>();

		GameObject camera = Obj("Main Camera", "MainCamera");
		camera.transform.position = new Vector3(0f, 3f, -8f);
		camera.AddComponent<Camera>();
		camera.AddComponent<SmoothFollow>();
		camera.AddComponent<RCCCameraOrbit>();
		// The inner camera point is a child of the truck, so it follows the truck wherever it
		// drives.
		camera.AddComponent<Kamera>().CamInnerPos = Obj("CamInnerPos", "Untagged", truck).transform;
		Obj("InnerView", "Untagged", Obj("OutCamKills"));

		Obj("GameCanvas", "GameController").AddComponent<PauseResumeMenu>();
		Text info = Obj("InfoText").AddComponent<Text>();
		info.gameObject.AddComponent<InfoText>();

		GameObject hud = Obj("HUD");
		Huds huds = hud.AddComponent<Huds>();
		huds.shiftText = Obj("Gear", "Untagged", hud).AddComponent<Text>();
		huds.speedText = Obj("Speed", "Untagged", hud).AddComponent<Text>();
		huds.stateText = Obj("State", "Untagged", hud).AddComponent<Text>();
		huds.StateAngler = Obj("Pitch", "Untagged", hud).transform;
		huds.RPM = Obj("RPMBar", "Untagged", hud).transform;
		RCCUIDashboardDisplay dashboard = hud.AddComponent<RCCUIDashboardDisplay>();
		dashboard.RPMLabel = Obj("RPM", "Untagged", hud).AddComponent<Text>();
		dashboard.KMHLabel = Obj("KMH", "Untagged", hud).AddComponent<Text>();
		dashboard.GearLabel = Obj("GearLabel", "Untagged", hud).AddComponent<Text>();

		EngineHeat heat = truck.AddComponent<EngineHeat>();
		heat.Mist = Prefab("Mist");
		heat.Fiss = Prefab("Fiss");
		heat.HeatMeter = Obj("HeatMeter", "Untagged", hud).transform;
		heat.HeatFiller = Obj("HeatFiller", "Untagged", hud).AddComponent<Image>();
		heat.HeatIc = Obj("HeatIcon", "Untagged", hud).AddComponent<RawImage>();

		// A single press with no release keeps the pedal down for the whole run.
		pedal.OnPointerDown(new PointerEventData());
		PauseResumeMenu menu = GameObject.Find("GameCanvas").GetComponent<PauseResumeMenu>();
		// Starting at -1 makes the first frame print: at Time.time 0.1 the floor is 0, which is
		// greater than -1. After that, a line appears once per whole second.
		int second = -1;
		// The menu's pause flag is the only way out of this loop.
		while (!menu.pause)
		{
			// Each call adds 0.1 s times Time.timeScale to Time.time, so a time scale of 0 stops
			// the game clock even though frames keep running.
			Host.Frame(0.1f);
			if (Mathf.FloorToInt(Time.time) > second)
			{
				second = Mathf.FloorToInt(Time.time);
				System.Console.WriteLine($"{second,3} s  gear {huds.shiftText.text}  speed {huds.speedText.text} km/h  RPM {dashboard.RPMLabel.text}  heat {heat.Heat:0.00}/{car.HeatLimit}  info: {info.text}");
			}
		}
		// The limits are read after the loop, so they show whatever the level left on the hood's
		// hinge.
		JointLimits limits = hood.GetComponent<HingeJoint>().limits;
		System.Console.WriteLine($"Result: {info.text} (hood open {limits.min}-{limits.max} degrees, control {(car.canControl ? "on" : "off")}, game time {Time.time:0.0} s)");
	}
}
