using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the few objects a job needs and runs frames; each test starts from an empty scene.
public abstract class Scene
{
	protected Scene() => Host.Reset();

	protected static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null)
	{
		GameObject g = new GameObject(name) { tag = tag };
		if (parent)
			g.transform.parent = parent.transform;
		return g;
	}

	protected static T Add<T>(string name, string tag = "Untagged") where T : Component, new() => Obj(name, tag).AddComponent<T>();

	protected static void Run(float seconds, float step = 0.1f)
	{
		for (int i = 0; i < System.Math.Round(seconds / step); i++)
			Host.Frame(step);
	}
}
