/*
 * Plays an attack animation and a kill sound when a collider named Bip01 Pelvis enters this
 * trigger during play, and provides a timed movement coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class lionjump : MonoBehaviour {
	
	public AudioClip killSound;
	
	public lionjump () {}

	public virtual void  Start () {}

	public virtual IEnumerator  MoveObject ( Transform thisTransform , Vector3 startPos , Vector3 endPos , float time  ) {
		float i = 0.0f;
		// Progress i grows by deltaTime/time each frame, so a time of 2 at 60 fps adds about
		// 0.0083 per frame; Lerp clamps any overshoot to endPos.
		float rate = 1.0f / time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	
	public virtual void  OnTriggerEnter ( Collider other  ) {
		if (other.gameObject.name == "Bip01 Pelvis"  &&  PONMenu.playing) {
			gameObject.animation.Play("Attack_Start");
			audio.PlayOneShot(killSound);
		}
	}
	public virtual void  Main () {}
}
