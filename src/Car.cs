/*
 * Moves this object backward at the shared carSpeed, which Start resets to 1, until its x reaches
 * 5.
 */
using System;
using UnityEngine;

[Serializable]
public class Car : MonoBehaviour
{

	public virtual void Start ()
	{
		UpdaterScript.carSpeed=1;
	}
	
	public virtual void Update ()
	{
		if (transform.position.x < 5)
			transform.Translate (Vector3.back * Time.deltaTime * UpdaterScript.carSpeed);
	}
}
