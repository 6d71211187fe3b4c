/*
 * Turns touches on an on-screen button into bike control calls, with the inspector-set action
 * choosing the BikeController method. A press calls the matching do method and a release calls the
 * matching stop method, so an action lasts while the button is held. The controller is found by
 * the "bikebody" tag on every event instead of being cached.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ControlButtonScript : UIBehaviour , IPointerDownHandler, IPointerUpHandler, IPointerExitHandler{

	/// <summary>
	/// Each value needs a case in both OnPointerDown and OnPointerUp, because a value with no case
	/// does nothing.
	/// </summary>
	public enum myAction { leanBack, LeanForward, Brake, Accelerate,moveBack };
	public myAction action;

	#region IPointerDownHandler implementation
	public void OnPointerDown (PointerEventData eventData)
	{
		switch(action) {
		case myAction.leanBack:
			GameObject.FindWithTag("bikebody").GetComponent<BikeController>().doLeanBack();
			break;
		case myAction.LeanForward:
			GameObject.FindWithTag("bikebody").GetComponent<BikeController>().doLeanForward();
			break;
		case myAction.Brake:
			GameObject.FindWithTag("bikebody").GetComponent<BikeController>().doBrake();
			break;
		case myAction.Accelerate:
			GameObject.FindWithTag("bikebody").GetComponent<BikeController>().doAccelerate();
			break;
		case myAction.moveBack:
			GameObject.FindWithTag("bikebody").GetComponent<BikeController>().doMoveBack();
			break;
		}
	}
	#endregion

	#region IPointerUpHandler implementation
	public void OnPointerUp (PointerEventData eventData)
	{
		switch(action) {
		case myAction.leanBack:
			GameObject.FindWithTag("bikebody").GetComponent<BikeController>().stopLeanBack();
			break;
		case myAction.LeanForward:
			GameObject.FindWithTag("bikebody").GetComponent<BikeController>().stopLeanForward();
			break;
		case myAction.Brake:
			GameObject.FindWithTag("bikebody").GetComponent<BikeController>().stopBrake();
			break;
		case myAction.Accelerate:
			GameObject.FindWithTag("bikebody").GetComponent<BikeController>().stopAccelerate();
			break;
		case myAction.moveBack:
			GameObject.FindWithTag("bikebody").GetComponent<BikeController>().stopMoveBack();
			break;
		}
	}
	#endregion


	#region IPointerExitHandler implementation

	/// <summary>
	/// Leaving the button makes no stop call, so only OnPointerUp ends an action.
	/// </summary>
	public void OnPointerExit (PointerEventData eventData)
	{
	}

	#endregion

}
