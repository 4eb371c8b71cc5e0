/*
 * Handles contact with the object named Bip01 Pelvis while the menu reports play: if no hit is
 * under way, it howls, ends the round and crossfades the radar to death; during a hit, it marks
 * itself killed and plays the kick sound.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Agentcollider : MonoBehaviour
{

	public AudioClip ticSound;
	public AudioClip kickSound;
	public GameObject iRadar;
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
				gameObject.animation.Play("Howl");
				audio.PlayOneShot(ticSound); 
				GestureDetection.jumping=false;
				PONMenu.playing=false; 
				PONMenu.first=false;
				if (iRadar!=null) iRadar.animation.CrossFade("death",.4f); 
				yield return new WaitForSeconds(1.5f);
			} else {
				if (GestureDetection.hitting) {
					// Once this is set, later contacts can no longer end the round.
					killed = true; 
					audio.PlayOneShot(kickSound); 
				}
			}
		}
	}
}
