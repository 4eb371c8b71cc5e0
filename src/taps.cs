/*
 * Logs single and double taps for every touch that begins this frame, but only while
 * PONMenu.playing is set.
 */
using UnityEngine;

[System.Serializable]
public class taps : MonoBehaviour {

	public bool tapping = false;

	public float LastTap = 0.0f;

	public float tapTime;

	public int i;

	public GameObject iRadar;
	
	public taps () {}

	public virtual void  Start () {
	}

	public virtual void  Update () {
		// Because the playing check is part of the loop condition, no touch is examined once play
		// stops.
		for (i=0; i < Input.touchCount  &&  PONMenu.playing; ++i) {
			var tapCount = Input.GetTouch(i).tapCount;
			// The tap count is checked only when a touch begins, so each tap is logged once.
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				if (tapCount == 2)  {
					Debug.Log("double tap"+tapCount);
					tapCount -= Input.GetTouch(i).tapCount;
				}
				else  if (tapCount == 1)  {
					Debug.Log("single tap"+tapCount);
					tapCount -= Input.GetTouch(i).tapCount;
				}
			}
		}
	}
	public virtual void  Main () {}
}
