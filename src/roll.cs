/*
 * Sets the shared car speed to 20, then spins the object every frame until its x position reaches
 * 5.
 */
using UnityEngine;

[System.Serializable]
public class roll : MonoBehaviour {

	public roll () {}

	public virtual void  rotate () {
		// Scaled by frame time, this turns 400 degrees per second about local x.
		transform.Rotate(-400 * Time.deltaTime, 0, 0, Space.Self);
	}

	public virtual void  Start () {
		UpdaterScript.carSpeed = 20;
	}

	public virtual void  Update () {
		if (!(transform.position.x >= 5)) {
			rotate();
		}
	}
	public virtual void  Main () {}
}
