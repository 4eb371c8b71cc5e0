/*
 * Handles contact with the object named Bip01 Pelvis during play: without the hit flag, it zeroes
 * the car speed, ends the round, shoves the player 4 units back on z and plays the radar's death
 * animation; with the flag, it marks itself killed and also zeroes the car speed.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class LIONCOLLIDER : MonoBehaviour
{

	public AudioClip killSound;
	public AudioClip kickSound;
	public GameObject iRadar;

	public GameObject player;
	public GameObject singam;
	public bool killed;

	public virtual void Start ()
	{
		killed=false;
	}

	public virtual IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		var i= 0f;
		var rate= 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}

	public virtual IEnumerator OnTriggerEnter (Collider other)
	{
		if (other.gameObject.name=="Bip01 Pelvis"&&PONMenu.playing) {
			if (!GestureDetection.hitting && !killed) {
				audio.volume=1; 
				audio.PlayOneShot(kickSound); 
				UpdaterScript.carSpeed=0;
				GestureDetection.jumping=false;
				PONMenu.playing=false; 
				PONMenu.first=false;
				if (iRadar!=null) {
					// A duration of 0 makes rate infinite, so the first frame pushes i past 1 and
					// the clamping Lerp sets the end position at once.
					StartCoroutine(MoveObject(player.transform, player.transform.position, new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z-4), 0f));
					iRadar.animation.CrossFade("death",1); 
				} 
				yield return new WaitForSeconds(1.5f);
			} else {
				if (GestureDetection.hitting) {
					killed = true; 
					UpdaterScript.carSpeed=0;
					audio.PlayOneShot(killSound); 
				}
			}
		}
	}
}
