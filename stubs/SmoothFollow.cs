// Stand-in for the Standard Assets camera script SmoothFollow: a plain script that the scripts only
// turn on and off. Not the Standard Assets' code.
namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : UnityEngine.MonoBehaviour
	{
	}
}
