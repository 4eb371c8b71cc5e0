/*
 * Destroys this object each frame when its x is below 5 and a clearing flag or
 * PONMenu.backhomeswitch is set, or while playing once iRadar is more than 20 units beyond it on
 * z.
 */
using UnityEngine;

public class killercar : MonoBehaviour {

	public float lifeTime = 10;

    // Use this for initialization
    public GameObject iRadar;

    public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {

        if( PONMenu.clearing){
			
			if(!(gameObject.transform.position.x >= 5)){
                    Destroy (gameObject);
            }
		}

        if (PONMenu.backhomeswitch)
        {

            if (!(gameObject.transform.position.x >= 5))
            {
                Destroy(gameObject);
            }
        }

        if (pause1.clearing){
			
			if(!(gameObject.transform.position.x >= 5)){
                    Destroy (gameObject);
            }
		}

			if(!(gameObject.transform.position.x >= 5)){
				if(PONMenu.playing){
					// For example, an object at z 10 is removed once iRadar passes z 30.
					if(!(iRadar.gameObject.transform.position.z <= (gameObject.transform.position.z + 20))){
						Destroy (gameObject);
					}
				}
			}
    }
}
