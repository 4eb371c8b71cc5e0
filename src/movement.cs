using UnityEngine;

public class movement : MonoBehaviour
{

	// Use this for initialization
	public void Start ()
	{
		// The speed is shared, so each new instance resets every mover.
		UpdaterScript.carSpeed = 0.20F;
	}

	// Update is called once per frame
    public void Update ()
	{
			
			// Nothing moves while x is 5 or more.
			if(	(!(transform.position.x >= 5))){
				transform.Translate (Vector3.back * Time.deltaTime * UpdaterScript.carSpeed);
			}
	}
}
