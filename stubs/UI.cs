// Stand-in for Unity's UI (UnityEngine.UI) and event system (UnityEngine.EventSystems): the graphics
// keep their values, and the host raises pointer events. Not Unity's code: only what the scripts call.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text;
		public Font font;
	}

	public class Image : Graphic
	{
		float fill = 1f;
		public bool fillClockwise = true;
		public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
	}

	public class RawImage : Graphic
	{
	}
}

namespace UnityEngine.EventSystems
{
	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}

	public class PointerEventData
	{
	}
}
