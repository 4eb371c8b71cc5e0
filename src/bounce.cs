/*
 * Makes this object bob by moving it up or down by bouncespeed every frame. The coroutine flips
 * the direction each 0.2 s.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class bounce : MonoBehaviour {
	public object i;
	public float bouncespeed = 0.002f;
	public bool itemBounceUp = true;
	
	void Start () {
		StartCoroutine(itembounce());
	}

	void Update () {

		if (itemBounceUp == true){
			Vector3 newPosition = transform.position ;
			// The step is per frame rather than per second: at 60 frames per second a 0.2 s phase
			// is about 12 steps, or 0.024 units.
			newPosition.y += bouncespeed;
			transform.position = newPosition;
		}else if (itemBounceUp == false) {
			Vector3 newPosition = transform.position ;
			newPosition.y -= bouncespeed;
			transform.position = newPosition;
		}
	
	}
	
	public IEnumerator itembounce(){
		while (true){
		yield return new WaitForSeconds(.2f);
		itemBounceUp = false;
		yield return new WaitForSeconds(.2f);
		itemBounceUp = true;
		}
	}
}
