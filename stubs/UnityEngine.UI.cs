// Stand-in for Unity's UI and event system: the members the game's scripts call. A run clicks a
// button with onClick.Invoke and delivers a touch by calling the pointer handlers.
namespace UnityEngine.Events {

	public delegate void UnityAction ();

	public class UnityEvent {
		UnityAction listeners;

		public void AddListener (UnityAction call) {
			listeners += call;
		}

		public void Invoke () {
			listeners?.Invoke();
		}
	}
}

namespace UnityEngine.UI {

	public class Text : MonoBehaviour {
		public string text = "";
	}

	public class Image : MonoBehaviour {
	}

	public class Button : MonoBehaviour {
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}
}

namespace UnityEngine.EventSystems {

	public class UIBehaviour : MonoBehaviour {
	}

	public class PointerEventData {
	}

	public interface IPointerDownHandler {
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler {
		void OnPointerUp (PointerEventData eventData);
	}

	public interface IPointerExitHandler {
		void OnPointerExit (PointerEventData eventData);
	}
}
