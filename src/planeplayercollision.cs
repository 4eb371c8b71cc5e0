/*
 * Handles the player's pelvis entering this trigger during play: it clears the jump and hit flags,
 * finds the Eric object by name, resets UpdaterScript.tapSide and switches Eric to the run B
 * animation with its sword hidden. It also carries the same score-saving gameOver routine as
 * collision.
 */
using UnityEngine;
using System.Collections;

public class planeplayercollision : MonoBehaviour {
    public AudioClip deathSound;
    public GameObject iRadar;
   
    // Use this for initialization
    public void Start () {
	
	}
	
	public void goRun () {
       		 transform.animation.Play ("Run");	
    }
    public IEnumerator MyWaitFunction(float delay) {
    float timer = Time.time + delay;
		while (Time.time < timer){
	  		yield return null;
		}	
	}
    public void gameOver() {
		PlayerPrefs.SetInt ("This_Score", UpdaterScript.score);
		if (UpdaterScript.score > PlayerPrefs.GetInt ("Lion_Score"))
			PlayerPrefs.SetInt ("Lion_Score", UpdaterScript.score);
		UpdaterScript.score=0;
		myFirstPersonController.forwardSpeed = myFirstPersonController.forwardSpeedBackup; // Set back to normal value
 
		Application.LoadLevel("GameOver");	
	}
	
	public void OnTriggerEnter(Collider other) {
        if (other.gameObject.name == "Bip01 Pelvis")
        {
            if((PONMenu.playing)){

				if(GestureDetection.jumping){
					GestureDetection.jumping = false;
				}
				if(GestureDetection.hitting){
					GestureDetection.hitting = false;
				}

                // The scene search overwrites iRadar on every such trigger; when no object named
                // Eric exists, only a log line is written and tapSide keeps its old value.
                iRadar = GameObject.Find("Eric");
                if(iRadar == null){
					Debug.Log ("Uh Oh, there is no Radar GO");
				}
				else
				{	
                UpdaterScript.tapSide=0;
                iRadar.transform.animation.CrossFade("run B", 0);
                iRadar.transform.Find("sword").renderer.enabled = false;	
				}
			}
		}
	}
	
	public void OnCollisionEnter (Collision theCollision)
	{
        GestureDetection.jumping = false;
    }
	
}
