/*
 * Resolves the player's pelvis reaching this enemy during play: with no active hit and no earlier
 * kill, the player dies, play stops and the Lycan attacks; with a hit, the enemy is marked killed
 * and outter is flung forward and to a random side. killed keeps a later touch without a hit from
 * ending the run.
 */
using UnityEngine;
using System.Collections;

public class spidercollider : MonoBehaviour {
    public AudioClip kickSound;
    public AudioClip eatSound;
    public AudioClip manSound;
    public GameObject iRadar;
    public GameObject Lycan;
    public GameObject outter;
    
	public bool killed;
	
	// Use this for initialization
	public void Start () {
		killed = false;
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
	
	public void OnTriggerEnter(Collider other) {
		Debug.Log( "LYCON TRIGGER " + gameObject.name + " with " + other.gameObject.name );
		if (other.gameObject.name == "Bip01 Pelvis") {
			if((PONMenu.playing)){
				if (!GestureDetection.hitting && !killed) {
					audio.volume = 1F;
					audio.PlayOneShot(manSound);
					audio.PlayOneShot(eatSound);
					// Both branches set carSpeed to 0, which halts the obstacle sliding done in
					// movement.
					UpdaterScript.carSpeed = 0;
					audio.PlayOneShot(manSound);
				
					GestureDetection.jumping = false;
					PONMenu.playing=false;
	               	PONMenu.first=false;
				
	                if(iRadar != null){
	                    iRadar.animation.CrossFade("death", 0.4f);
	                }
					Lycan.animation.Play("attack1");
					Lycan.animation.Play("jump");
				} else if(GestureDetection.hitting){
					killed = true;
					UpdaterScript.carSpeed = 0;
					audio.volume = 1F;
					audio.PlayOneShot(kickSound);
					Lycan.animation.Play("death1");
					// Random.Range with ints excludes the upper bound, so it returns 0 or 1 and
					// each side comes up about half the time; the 0.1 s move covers the 20 units
					// in a few frames.
					if(Random.Range(0, 2) == 0)
						StartCoroutine (MoveObject (outter.transform, outter.transform.position, 
						new Vector3(outter.transform.position.x + 3, outter.transform.position.y, outter.transform.position.z + 20), .1f));	
					else
						StartCoroutine (MoveObject (outter.transform, outter.transform.position, 
						new Vector3(outter.transform.position.x - 3, outter.transform.position.y, outter.transform.position.z + 20), .1f));	
				}
			}
		}
	}
}
