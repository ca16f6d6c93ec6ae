// Stand-in for the iTween animation package: the two path helpers the scripts call, along straight
// lines between the path's points. Not iTween's code.
using UnityEngine;

public class iTween : MonoBehaviour {

	// The point at that fraction (clamped to 0..1) of the path's length.
	public static Vector3 PointOnPath (Transform[] path, float percent) {
		float length = 0f;
		for (int i = 1; i < path.Length; i++)
			length += Vector3.Distance(path[i - 1].position, path[i].position);
		float left = Mathf.Clamp01(percent) * length;
		for (int i = 1; i < path.Length; i++) {
			float part = Vector3.Distance(path[i - 1].position, path[i].position);
			if (part > 0f && left <= part)
				return Vector3.Lerp(path[i - 1].position, path[i].position, left / part);
			left -= part;
		}
		return path[path.Length - 1].position;
	}

	public static void DrawPath (Transform[] path) {
		for (int i = 1; i < path.Length; i++)
			Gizmos.DrawLine(path[i - 1].position, path[i].position);
	}
}
