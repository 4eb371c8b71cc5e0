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

	/// <summary>
	/// The step is per frame, not scaled by time, so the travel depends on frame rate. At 60 fps,
	/// 12 frames × 0.002 = 0.024 units each half-cycle.
	/// </summary>
	void Update () {

		if (itemBounceUp == true){
			Vector3 newSize = transform.position ;
			newSize.y += bouncespeed;
			transform.position = newSize;
		}else if (itemBounceUp == false) {
			Vector3 newSize2 = transform.position ;
			newSize2.y -= bouncespeed;
			transform.position = newSize2;
		}
	
	}
	
	/// <summary>
	/// Flips direction every 0.2 s, starting upward, for a 0.4 s cycle.
	/// </summary>
	public IEnumerator itembounce(){
		while (true){
		yield return new WaitForSeconds(.2f);
		itemBounceUp = false;
		yield return new WaitForSeconds(.2f);
		itemBounceUp = true;
		}
	}
}
