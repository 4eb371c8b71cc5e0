/*
 * Ends a run by storing the score and loading the GameOver scene, and clears
 * GestureDetection.jumping when this object touches the player's trigger or any collider.
 */
using UnityEngine;
using System.Collections;

public class collision : MonoBehaviour
{

    public AudioClip deathSound;
   
    // Use this for initialization
    public void Start()
    {
    }

    public void goRun()
    {
             transform.animation.Play ("Run");	
    }

    /// <summary>
    /// Coroutine that yields once per frame until delay seconds of Time.time have passed; for
    /// example, delay 2 started at time 10 ends on the first frame at or after 12.
    /// </summary>
    public IEnumerator MyWaitFunction(float delay) {
    float timer = Time.time + delay;
		while (Time.time < timer){
	  		yield return null;
		}	
	}
    public void gameOver() {
		PlayerPrefs.SetInt ("This_Score", UpdaterScript.score);
		// A tie with Lion_Score leaves it unchanged.
		if (UpdaterScript.score > PlayerPrefs.GetInt ("Lion_Score"))
			PlayerPrefs.SetInt ("Lion_Score", UpdaterScript.score);
		UpdaterScript.score=0;
		myFirstPersonController.forwardSpeed = myFirstPersonController.forwardSpeedBackup; // Set back to normal value
 

		Application.LoadLevel("GameOver");	
	}

    public void OnTriggerEnter(Collider other) {
		Debug.Log( "TRIGGER " + gameObject.name + " with " + other.gameObject.name );
		if (other.gameObject.name == "Player")
			GestureDetection.jumping = false;
	}
	

	public void OnCollisionEnter (Collision theCollision)
	{
		Debug.Log (gameObject.name + " with " + theCollision.gameObject.name);
        GestureDetection.jumping = false;
    }
}
