/*
 * Exercises the truck and the parts around it: pedal input, dashboard and HUD readouts, needles,
 * drag zones, the gear shifter, bullet damage, stones on wheels and engine heat. Most tests build
 * a truck with Truck, hold the gas with Pedal, attach the part under test, then advance time and
 * check what it drives. Damage and Engine wire the objects those parts expect, including inactive
 * templates and audio sources whose played lists record each clip. Timing checks are bracketed,
 * one just before an expected moment and one just after.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class TruckTests : Scene
{
	static RCCUIController Pedal(RCCCarControllerV2 car)
	{
		car.gasPedal = Add<RCCUIController>("GasPedal");
		// The pedal is pressed and never released here, so the truck sees held gas for the rest of
		// the test.
		car.gasPedal.OnPointerDown(new PointerEventData());
		return car.gasPedal;
	}

	[Fact]
	public void RCCUIControllerRampsItsInputWhileHeld()
	{
		RCCUIController pedal = Pedal(Truck());
		Run(0.2f);
		// 0.6 after 0.2 s means input rises by 3 per second; at 0.5 s that would be 1.5, so the
		// next check expects it held at 1.
		Assert.Equal(0.6f, pedal.input, 3);
		Run(0.3f);
		Assert.Equal(1f, pedal.input);
		pedal.OnPointerUp(new PointerEventData());
		Run(0.4f);
		Assert.Equal(0f, pedal.input);
	}

	[Fact]
	public void DashboardShowsTheTrucksRpmSpeedAndGear()
	{
		RCCCarControllerV2 car = Truck();
		Pedal(car);
		// 10 m/s along z is 36 km/h, the speed the dashboard and the HUD both expect.
		car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 10f);
		car.currentGear = 1;
		RCCUIDashboardDisplay display = Add<RCCUIDashboardDisplay>("Dashboard");
		display.RPMLabel = Add<Text>("RPM");
		display.KMHLabel = Add<Text>("KMH");
		display.GearLabel = Add<Text>("Gear");
		Run(1f);
		Assert.Equal("7000", display.RPMLabel.text);
		Assert.Equal("36", display.KMHLabel.text);
		// Gear index 1 is expected to read "2"; setting reversing then replaces the number with
		// "R".
		Assert.Equal("2", display.GearLabel.text);
		car.reversing = true;
		Run(0.2f);
		Assert.Equal("R", display.GearLabel.text);
	}

	[Fact]
	public void HudsShowGearSpeedPitchAndRpm()
	{
		RCCCarControllerV2 car = Truck();
		Pedal(car);
		car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 10f);
		car.transform.localEulerAngles = new Vector3(10f, 0f, 0f);
		Huds huds = Add<Huds>("Hud");
		huds.shiftText = Add<Text>("Shift");
		huds.speedText = Add<Text>("Speed");
		huds.StateAngler = Obj("Pitch").transform;
		huds.RPM = Obj("RPMBar").transform;
		Run(1f);
		Assert.Equal("1", huds.shiftText.text);
		Assert.Equal("36", huds.speedText.text);
		// A pitch of 10 degrees on x is expected as -10 on z, which Unity reports as 350.
		Assert.Equal(350f, huds.StateAngler.localEulerAngles.z, 2);
		Assert.Equal(1f, huds.RPM.localScale.x);
	}

	[Fact]
	public void IbrelerTurnTheRpmAndSpeedNeedles()
	{
		RCCCarControllerV2 car = Truck();
		Pedal(car);
		// 36 km/h is half of maxRec 72, so the speed needle is expected at half of maksAngle 80,
		// that is 40.
		car.maxRec = 72f;
		car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 10f);
		Ibreler rpm = Add<Ibreler>("RPMNeedle");
		rpm.RPM = true;
		rpm.maksAngle = 80f;
		Ibreler speed = Add<Ibreler>("SpeedNeedle");
		speed.Speed = true;
		speed.maksAngle = 80f;
		Run(0.5f);
		Assert.InRange(rpm.transform.localEulerAngles.x, 1f, 70f);
		Run(5f);
		Assert.Equal(80f, rpm.transform.localEulerAngles.x, 1);
		Assert.Equal(40f, speed.transform.localEulerAngles.x, 1);
		// The error list is checked empty first, so the single error afterwards can only come from
		// the Ibreler with neither RPM nor Speed set.
		Assert.Empty(Debug.errors);
		Add<Ibreler>("Unset");
		Run(0.1f);
		Assert.Equal("Ibreyi seçmedin", Assert.Single(Debug.errors));
	}

	[Fact]
	public void DragChangerChangesOnlyTheTrucksDrag()
	{
		RCCCarControllerV2 car = Truck();
		car.GetComponent<Rigidbody>().drag = 0.1f;
		DragChanger mud = Add<DragChanger>("Mud");
		mud.MyDrag = 2f;
		Rigidbody log = Add<Rigidbody>("Log");
		// The log enters first and keeps drag 0; only the truck changes, 0.1 + 2 = 2.1 on entry
		// and back to 0.1 on exit.
		Enter(mud, log.gameObject);
		Enter(mud, car.gameObject);
		Assert.Equal(2.1f, car.GetComponent<Rigidbody>().drag, 4);
		Assert.Equal(0f, log.drag);
		Exit(mud, car.gameObject);
		Assert.Equal(0.1f, car.GetComponent<Rigidbody>().drag, 4);
	}

	[Fact]
	public void GearShifterSetsDriveGearboxKnobAndCamera()
	{
		RCCCarControllerV2 car = Truck();
		CamObject rig = Add<CamObject>("CamObject", "CamObject");
		GearShifter shifter = Add<GearShifter>("Shifter");
		shifter.gameObject.AddComponent<AudioSource>();
		shifter.myClips = new[] { Clip("clunk") };
		GameObject knob = Obj("Knob", "Untagged", shifter.gameObject);
		// Marks sit at x = 1, 2, 3; Reverse moves the knob to the third, High to the first, Normal
		// to the second, and each change plays one clip.
		for (int i = 1; i <= 3; i++)
			Obj("Mark" + i, "Untagged", shifter.gameObject).transform.position = new Vector3(i, 0f, 0f);
		// One frame lets the shifter set itself up before the messages arrive.
		Run(0.1f);
		shifter.SendMessage("Reverse");
		Assert.True(car.rwd && car.reversing && !car.fwd);
		Assert.Equal(3f, knob.transform.position.x);
		Assert.True(rig.Reversing);
		shifter.SendMessage("High");
		Assert.True(car.rwd && !car.reversing && !car.automaticGear);
		Assert.Equal(RCCCarControllerV2.WheelType.RWD, car._wheelTypeChoise);
		Assert.Equal(1f, knob.transform.position.x);
		Assert.False(rig.Reversing);
		shifter.SendMessage("Normal");
		Assert.True(car.fwd && !car.rwd && car.automaticGear);
		Assert.Equal(RCCCarControllerV2.WheelType.FWD, car._wheelTypeChoise);
		Assert.Equal(2f, knob.transform.position.x);
		Assert.Equal(3, shifter.GetComponent<AudioSource>().played.Count);
	}

	static CarDamage Damage(int health)
	{
		CarDamage damage = Add<CarDamage>("CarDamage");
		damage.gameObject.AddComponent<AudioSource>();
		damage.CarDamages = health;
		damage.Expor = Prefab("Explosion");
		damage.Fire = Prefab("Fire");
		return damage;
	}

	[Fact]
	public void CarDamageShrinksTheBarAndExplodesAtTheFloor()
	{
		RCCCarControllerV2 car = Truck();
		PauseResumeMenu menu = Menu();
		Text info = Info();
		CarDamage damage = Damage(3);
		Run(0.1f);
		damage.BulletTime();
		Run(0.1f);
		// The bar scale is health over starting health: 3 - 1 = 2 gives 2/3.
		Assert.Equal(2f / 3f, damage.transform.localScale.x, 4);
		Assert.True(car.canControl);
		damage.BulletTime();
		damage.BulletTime();
		Run(0.1f);
		// The third hit leaves the bar at 1/3 rather than 0 and sets off the explosion: control is
		// lost, fire is attached to the truck and it is pushed.
		Assert.Equal(1f / 3f, damage.transform.localScale.x, 4);
		Assert.False(car.canControl);
		Assert.Same(car.transform, GameObject.Find("Fire").transform.parent);
		Assert.True(GameObject.Find("Explosion").activeSelf);
		Assert.NotEqual(Vector3.zero, car.GetComponent<Rigidbody>().velocity);
		Assert.Single(damage.GetComponent<AudioSource>().played);
		// About 1.9 s after the explosion the level has not failed; by 2.2 s it has, and the extra
		// hit between plays no second sound.
		Run(1.8f);
		Assert.False(menu.GameFailed);
		damage.BulletTime();
		Run(0.3f);
		Assert.True(menu.GameFailed);
		Assert.Single(damage.GetComponent<AudioSource>().played);
		Assert.Equal("Level failed.", info.text);
		// Clearing the text and running a frame checks that the failure message is written once,
		// not every frame.
		info.text = null;
		Run(0.1f);
		Assert.Null(info.text);
	}

	[Fact]
	public void BulletsLeaveHolesDamageTheTruckAndExpire()
	{
		RCCCarControllerV2 car = Truck();
		GameObject body = Obj("Body", "Untagged", car.gameObject);
		CarDamage damage = Damage(10);
		GameObject[] holes = { Prefab("Hole0"), Prefab("Hole1"), Prefab("Hole2") };
		Bullet[] bullets = new Bullet[3];
		for (int i = 0; i < 3; i++)
		{
			bullets[i] = Add<Bullet>("Bullet" + i);
			bullets[i].gameObject.AddComponent<Rigidbody>();
			bullets[i].Holes = holes;
			bullets[i].Force = 1000f;
		}
		Run(0.1f);
		// Bullet 0 hits a child of the truck, so its hole is parented there, the truck is pushed
		// and health drops from 10 to 9; bullet 1 hits a rock and leaves another hole.
		Hit(bullets[0], body);
		Hit(bullets[1], Obj("Rock"));
		Run(0.1f);
		Assert.Same(body.transform, GameObject.Find("Hole0").transform.parent);
		Assert.NotEqual(Vector3.zero, car.GetComponent<Rigidbody>().velocity);
		Assert.Equal(9f, damage.CarDamages);
		Assert.True(GameObject.Find("Hole1") || GameObject.Find("Hole2"));
		Assert.False(GameObject.Find("Bullet0") || GameObject.Find("Bullet1"));
		// Bullet 2 never hits: after 4.9 s in total it still exists, by 5.1 s it is gone.
		Run(4.7f);
		Assert.True(GameObject.Find("Bullet2"));
		Run(0.2f);
		Assert.False(GameObject.Find("Bullet2"));
	}

	[Fact]
	public void KucukTaslarDropsTheStoneFromAFastWheel()
	{
		GameObject wheel = Obj("Wheel");
		WheelCollider collider = wheel.AddComponent<WheelCollider>();
		wheel.AddComponent<TekerScripti>();
		GameObject holder = Obj("Holder", "Untagged", wheel);
		GameObject stuck = Obj("Stuck", "Untagged", holder);
		stuck.AddComponent<KucukTaslar>();
		GameObject stone = Obj("Stone", "Untagged", stuck);
		// The stone waits inactive under Stuck, which hangs from a holder on the wheel.
		stone.SetActive(false);
		collider.rpm = 5f;
		// 40 frames of 0.5 s at 5 rpm leave the stone stuck; 30 frames at 20 rpm release it,
		// activate it and move it up to the holder.
		Run(20f, 0.5f);
		Assert.True(GameObject.Find("Stuck"));
		collider.rpm = 20f;
		Run(15f, 0.5f);
		Assert.False(GameObject.Find("Stuck"));
		Assert.True(stone.activeSelf);
		Assert.Same(holder.transform, stone.transform.parent);
	}

	static EngineHeat Engine(RCCCarControllerV2 car)
	{
		car.gameObject.AddComponent<AudioSource>();
		// The hood "kapot" is a hinged child of the truck; the overheat test checks its hinge
		// limit.
		Obj("kapot", "Untagged", car.gameObject).AddComponent<HingeJoint>();
		Add<CamObject>("CamObject", "CamObject");
		EngineHeat heat = car.gameObject.AddComponent<EngineHeat>();
		heat.Mist = Prefab("Mist");
		heat.Fiss = Prefab("Fiss");
		heat.TissSound = Clip("tiss");
		heat.HeatMeter = Obj("HeatMeter").transform;
		heat.HeatFiller = Add<Image>("HeatFiller");
		heat.HeatIc = Add<RawImage>("HeatIcon");
		return heat;
	}

	[Fact]
	public void EngineHeatRisesWithTheGasTwiceAsFastInRearDrive()
	{
		RCCCarControllerV2 car = Truck();
		Pedal(car);
		car.fwd = true;
		EngineHeat heat = Engine(car);
		Run(1f);
		float start = heat.Heat;
		Run(2f);
		// Front drive adds 0.5 in 2 s, 0.25 per second; two seconds of rear drive add 1.0 more for
		// 1.5, and the meter shows heat over the limit of 3.
		Assert.Equal(0.5f, heat.Heat - start, 3);
		car.fwd = false;
		car.rwd = true;
		Run(2f);
		Assert.Equal(1.5f, heat.Heat - start, 3);
		Assert.Equal(heat.Heat / 3f, heat.HeatMeter.localScale.x, 4);
	}

	[Fact]
	public void OverheatedEngineBreaksDownAndFailsTheLevel()
	{
		RCCCarControllerV2 car = Truck();
		Pedal(car);
		car.rwd = true;
		EngineHeat heat = Engine(car);
		PauseResumeMenu menu = Menu();
		Text info = Info();
		// With rear drive from the start the warning is expected by 5.9 s; the loop then runs
		// until the truck loses control.
		Run(5.9f);
		Assert.Equal("The engine is overheating!", info.text);
		while (car.canControl)
			Run(0.1f);
		Assert.True(heat.Heat > 3f);
		// After the breakdown the camera is moved, the hood opens to a 70 degree limit and mist is
		// attached to the truck.
		Assert.Equal(new Vector3(0f, 1f, 4f), GameObject.Find("CamObject").GetComponent<CamObject>().myPos);
		Assert.Equal(70f, GameObject.Find("kapot").GetComponent<HingeJoint>().limits.min);
		Assert.Same(car.transform, GameObject.Find("Mist").transform.parent);
		// The level fails between 7.9 and 8.1 s after control is lost.
		Run(7.9f);
		Assert.False(menu.GameFailed);
		Run(0.2f);
		Assert.True(menu.GameFailed);
	}

	[Fact]
	public void EngineCoolsInWaterAtOnceAndOnLandFiveSecondsAfterTheGas()
	{
		RCCCarControllerV2 car = Truck();
		// The pedal exists but is never pressed, so heat changes only by cooling.
		car.gasPedal = Add<RCCUIController>("GasPedal");
		EngineHeat heat = Engine(car);
		heat.Heat = 2f;
		// Heat stays at 2 for 4.8 s and has begun to fall by 5.3 s, so land cooling starts about 5
		// s into a run without gas.
		Run(4.8f);
		Assert.Equal(2f, heat.Heat);
		Run(0.5f);
		Assert.InRange(heat.Heat, 1.8f, 1.99f);
		// Entering water shows the fizz template and drops heat to 0 within 0.5 s.
		car.SendMessage("GetinWater");
		Assert.True(GameObject.Find("Fiss"));
		Run(0.5f);
		Assert.Equal(0f, heat.Heat);
		car.SendMessage("GetoutWater");
		heat.Heat = 0.3f;
		// A second entry at heat 0.3 adds no hiss; only one clip is recorded across both entries.
		car.SendMessage("GetinWater");
		Assert.Single(car.GetComponent<AudioSource>().played);
	}
}
