/*
 * Settles what happens when the player's pelvis bone enters this enemy's trigger during play.
 * Without a strike in progress the game ends. With a strike, the enemy dies and its outter object
 * is flung away. Both outcomes set UpdaterScript.carSpeed to 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Lycancollider : MonoBehaviour {

public AudioClip ticSound; //Game over, tic
public AudioClip kickSound; //Kick

public GameObject iRadar; //Set lycan parent to change animation and sword animation.
public GameObject Lycan; //Lycan (for animation)
public GameObject outter; //Variable for bits
/// <summary>
/// Set once the enemy is struck; after that, a contact without a strike no longer ends the game.
/// </summary>
public bool killed;



void Start(){
	killed = false; //To avoid killing multiple times.
}

public IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
    float i= 0.0f;
    float rate= 1.0f/time;
    while (i < 1.0f) {
        i += Time.deltaTime * rate;
        thisTransform.position = Vector3.Lerp(startPos, endPos, i);
        yield return null;
    }	
}

/// <summary>
/// Written as a coroutine so the losing branch can wait 0.7 s between the attack and idle
/// animations.
/// </summary>
IEnumerator OnTriggerEnter ( Collider other ){
	Debug.Log("LYCON TRIGGER " + gameObject.name + " with " + other.gameObject.name );

		if((other.gameObject.name == "Bip01 Pelvis") && PONMenu.playing){
			if(GestureDetection.hitting == false && !killed){
				audio.volume = 1;
				audio.PlayOneShot(kickSound);
		
				UpdaterScript.carSpeed = 0;
						
				audio.PlayOneShot(ticSound);
				// Clearing jumping lets GestureDetection start a jump again in the next game.
				GestureDetection.jumping = false;
						
				
				// Clearing playing stops GestureDetection from reading touches.
				PONMenu.playing = false;
				PONMenu.first = false;
				
				 if (iRadar != null){
				 iRadar.animation.CrossFade("death",0.4f);
				 }
						
				Lycan.animation.Play("Attack2");
				yield return new WaitForSeconds(0.7f);
						
				Lycan.animation.Play("Idle");
				
			}else if(GestureDetection.hitting == true){
				killed = true;
				UpdaterScript.carSpeed = 0;
				
				audio.volume = 1;
				audio.PlayOneShot(kickSound);
				audio.PlayOneShot(ticSound);
				
				Lycan.animation.Play("Death");
				
				// Random.Range with int bounds excludes 2, so 0 and 1 are equally likely. The bits
				// fly 3 units right or 3 left while moving 20 along z in 0.1 s.
				if(Random.Range(0,2) == 0){
				StartCoroutine(MoveObject(outter.transform,outter.transform.position,new Vector3(outter.transform.position.x + 3,outter.transform.position.y,outter.transform.position.z + 20),0.1f));
			}else{
			StartCoroutine(MoveObject(outter.transform,outter.transform.position,new Vector3(outter.transform.position.x - 3,outter.transform.position.y,outter.transform.position.z + 20),0.1f));
				}
				
			}
			
			
			
			
					
		}
		
	}
}
