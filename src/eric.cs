/*
 * Slides a transform between two positions over a set time, as a coroutine.
 */
using UnityEngine;
using System.Collections;

public class eric : MonoBehaviour {
	
	// Use this for initialization
	public void Start () {
	
	}
	
	public IEnumerator jumpObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		float i = 0;
		var rate = 1.0f/time;
		while (i < 1.0) {
			// i grows by this frame's share of the duration: time 0.5 gives rate 2, so a 0.016 s
			// frame adds 0.032, and Lerp clamps the last overshoot to endPos.
			i+=Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null; 
		}
	}
	public IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		float i = 0;
		var rate = 1.0f/time;
		while (i < 1.0) {
			i+=Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null; 
		}
	}
	
	// Update is called once per frame
	public void Update () {
		if (!animation.isPlaying) {
		}
	}
}
