/*
 * Gives every test class the same building blocks: a reset of the shared Host, named and tagged
 * objects, inactive templates, a preset truck, trigger and collision messages, and a frame loop.
 * All time passes through Run, which calls Host.Frame in fixed steps, so tests depend on the order
 * of their Run calls and messages.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the few objects a job needs, with the names and tags its code looks up, and raises what the
// engine or the player would; each test starts from an empty scene.
public abstract class Scene
{
	/// <summary>
	/// xUnit builds a new instance per test, so Host is reset before each one; because Host is
	/// static, parallel runs are disabled to keep tests from sharing it.
	/// </summary>
	protected Scene() => Host.Reset();

	protected static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null)
	{
		GameObject g = new GameObject(name) { tag = tag };
		// The parent is attached only when one is given; otherwise the object stays at the root.
		if (parent)
			g.transform.parent = parent.transform;
		return g;
	}

	protected static T Add<T>(string name, string tag = "Untagged") where T : Component, new() => Obj(name, tag).AddComponent<T>();

	/// <summary>
	/// Starts inactive so it acts as a template for the code under test rather than a live object.
	/// </summary>
	protected static GameObject Prefab(string name)
	{
		GameObject g = Obj(name);
		g.SetActive(false);
		return g;
	}

	protected static AudioClip Clip(string name) => new AudioClip { name = name };

	protected static RCCCarControllerV2 Truck()
	{
		GameObject truck = Obj("Truck", "Player");
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<Collider>();
		RCCCarControllerV2 car = truck.AddComponent<RCCCarControllerV2>();
		// Tests rely on these: the dashboard expects 7000 RPM at full gas, and the heat tests
		// treat 3 as the limit.
		car.maxEngineRPM = 7000f;
		car.HeatLimit = 3f;
		return car;
	}

	protected static Text Info()
	{
		Text text = Add<Text>("InfoText");
		text.gameObject.AddComponent<InfoText>();
		return text;
	}

	protected static PauseResumeMenu Menu() => Add<PauseResumeMenu>("GameCanvas", "GameController");

	/// <summary>
	/// Reuses an existing collider or adds one, so a bare Rigidbody can enter a zone; Exit passes
	/// only the existing one, so it expects an earlier Enter.
	/// </summary>
	protected static void Enter(Component zone, GameObject who) =>
		zone.SendMessage("OnTriggerEnter", who.GetComponent<Collider>() ?? who.AddComponent<Collider>());

	protected static void Exit(Component zone, GameObject who) => zone.SendMessage("OnTriggerExit", who.GetComponent<Collider>());

	protected static void Hit(Component target, GameObject other) =>
		target.SendMessage("OnCollisionEnter", new Collision { gameObject = other, contacts = new[] { new ContactPoint { normal = Vector3.up } } });

	protected static void Run(float seconds, float step = 0.1f)
	{
		// Rounding keeps float division from losing a frame: 0.3f / 0.1f may come out just under
		// 3, and Round still gives 3 frames.
		for (int i = 0; i < System.Math.Round(seconds / step); i++)
			Host.Frame(step);
	}
}
