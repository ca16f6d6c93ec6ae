// Stand-in for the Unity engine's physics (UnityEngine), with no simulation: bodies keep a velocity
// that forces change by one 0.02 s step, colliders are boxes on the world axes for Physics.Raycast,
// and the host builds the Collision it raises. Not Unity's code: only what the scripts call.
using System;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag, angularDrag, mass = 1f;
		public bool isKinematic;

		public void AddForce(Vector3 force) => velocity += force / mass * Time.fixedDeltaTime;

		// Pushes away from the point, less with distance, nothing beyond the radius.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 away = transform.position - explosionPosition;
			if (away.magnitude <= explosionRadius)
				AddForce(away.normalized * explosionForce * (1f - away.magnitude / explosionRadius));
		}
	}

	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
	}

	public class WheelCollider : Collider
	{
		public float rpm;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		// The nearest collider ahead of the origin, skipping layer 2 (Ignore Raycast) and boxes the ray starts in.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float nearest = float.MaxValue;
			foreach (Collider collider in Object.FindObjectsOfType(typeof(Collider)))
			{
				if (collider.gameObject.layer == 2)
					continue;
				Vector3 low = collider.transform.position - collider.size / 2f, high = low + collider.size;
				float enter = float.MinValue, exit = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					if (direction[i] == 0f)
					{
						if (origin[i] < low[i] || origin[i] > high[i])
							exit = float.MinValue;
						continue;
					}
					float t1 = (low[i] - origin[i]) / direction[i], t2 = (high[i] - origin[i]) / direction[i];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter >= 0f && enter <= exit && enter < nearest)
				{
					nearest = enter;
					hitInfo.transform = collider.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
		public Transform transform => gameObject.transform;
	}

	public struct ContactPoint
	{
		public Vector3 normal;
	}

	public class Joint : Component
	{
		public Rigidbody connectedBody;
		public float breakForce = float.PositiveInfinity;
		public Vector3 anchor, axis;
	}

	public class HingeJoint : Joint
	{
		public JointLimits limits;
	}

	public class ConfigurableJoint : Joint
	{
	}

	public struct JointLimits
	{
		public float min, max, bounciness, bounceMinVelocity;
	}
}
