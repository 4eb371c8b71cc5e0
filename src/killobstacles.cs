/*
 * Destroys this obstacle each frame when its z is above 0 and either clearing flag is set, or
 * while playing once iRadar is more than 13 units beyond it on z.
 */
using UnityEngine;

public class killobstacles : MonoBehaviour
{

    public float lifeTime = 6;

    // Use this for initialization
    public GameObject iRadar;

    public void Start()
    {

    }

    // Update is called once per frame
    public void Update()
    {
        if (PONMenu.clearing)
        {

            if (!(gameObject.transform.position.z <= 0))
            {
                Destroy(gameObject);
            }
        }

        if (pause1.clearing)
        {

            if (!(gameObject.transform.position.z <= 0))
            {
                Destroy(gameObject);
            }
        }

        if ((!(gameObject.transform.position.z <= 0)))
        {
            if (PONMenu.playing)
            {
                // For example, an obstacle at z 50 is removed once iRadar passes z 63.
                if ((!(iRadar.gameObject.transform.position.z <= (gameObject.transform.position.z) + 13)))
                {
                    Destroy(gameObject);
                }
            }
        }

    }
}
