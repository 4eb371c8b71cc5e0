/*
 * Spawns obstacles and road planes and refreshes the score label, all driven by how far this
 * object has moved along z. Each frame it first works out the lane from x. It then checks narrow
 * windows just past multiples of cargap, scoregap and 500 on z: the first spawns one of two log
 * prefabs far ahead, the second updates the label, and the third lays a new plane and raises the
 * speeds. The static score, coincount, carSpeed and tapSide are shared with PONMenu, pause1 and
 * tapdetect.
 */
using System;
using UnityEngine;

[Serializable]
public class UpdaterScript : MonoBehaviour
{
    public bool first;
    public int gap;
    public int previous;
    public int current;
    public int rand;
    public int item;
    public int groundheight;
    [NonSerialized]
    public static int tapSide;
    public int cargap;
    public int carrand;
    public int previouscar;
    public int currentcar;
    public int scoregap;
    public int previousscore;
    public int currentscore;
    public int planegap;
    public int previousplane;
    public int currentplane;
    [NonSerialized]
    public static int score;
    [NonSerialized]
    public static int coincount;
    public GUIText guiscore;
    public float planeheight;
    public Transform builtPlane2;
    public Transform onewood;
    public Transform twowood;
    [NonSerialized]
    public static float x;
    [NonSerialized]
    public static float carSpeed;
    public float xpos;
    public float coinpos;
    public int xposcount;
    public int carmul;

    public virtual void Start()
    {
        tapSide = 0;
        first = false;
        gap = 40;
        planegap = 490;
        cargap = 35;
        scoregap = 2;
        previous = 0;
        guiscore.text = "0";
        xpos = 0;
        xposcount = 0;
        coinpos = 0;
        carmul = 6;
    }
    public virtual void Update()
    {
        // Sorts x into three lanes: above 3 is the right lane (3.5, index 2), below -3 the left
        // lane (-3.5, index 0), and anything else the centre; for example x = 3.2 gives 3.5 and 2.
        if ((transform.position.x > 3)) {
            xpos = 3.5f;
            xposcount = 2;
        }
        else {
            if ((transform.position.x < -3)) {
                xpos = -3.5f;
                xposcount = 0;
            }
            else {
                xpos = 0;
                xposcount = 1;
            }
        }
        // The window is z modulo cargap strictly between 0 and 1; with cargap 35, z = 70.4 leaves
        // 0.4 and gives currentcar = 70 / 35 = 2. A negative z gives a negative remainder and
        // never matches.
        if ((transform.position.z % cargap > 0)) {
            if ((transform.position.z % cargap < 1)) {
                if ((transform.position.z > 0)) {
                    currentcar = ((int)(transform.position.z) / cargap);
                    // Several frames can fall inside the same window, so comparing with
                    // previouscar makes sure only one spawn happens per multiple of cargap.
                    if ((previouscar != currentcar)) {
                        // Range(0, 100) excludes 100, so values under 50 give an even split
                        // between the two prefabs.
                        rand = UnityEngine.Random.Range(0, 100);
                        if ((rand < 50)) {
                            // Spawns on x = 0, one unit above groundheight and cargap * carmul
                            // ahead; with 35 and 6 that is 210 units in front.
                            Instantiate(onewood, new Vector3(0, (groundheight + 1), (transform.position.z + cargap * carmul)), Quaternion.identity);
                        }
                        else {
                            Instantiate(twowood, new Vector3(0, (groundheight + 1), (transform.position.z + cargap * carmul)), Quaternion.identity);
                        }
                    }
                    previouscar = ((int)(transform.position.z) / cargap);
                }
            }
        }
        if ((transform.position.z % scoregap > 0)) {
            if ((transform.position.z % scoregap < 1)) {
                // Uses the same window scheme every scoregap (2) units of z; the label shows the
                // static score, which is not incremented here.
                currentscore = ((int)(transform.position.z) / scoregap);
                if ((previousscore != currentscore)) {
                    guiscore.text = (string.Empty + score);
                }
                previousscore = ((int)(transform.position.z) / scoregap);
            }
        }
        // Once z modulo 500 passes 10, first is re-armed, so the 0 to 10 window below fires only
        // once per 500 units.
        if ((transform.position.z % 500 > 10)) {
            first = false;
        }
        if ((transform.position.z % 500 > 0)) {
            if ((transform.position.z % 500 < 10)) {
                if (!(first)) {
                    first = true;
                    currentplane = ((int)(transform.position.z + 1));
                    if ((previousplane != currentplane)) {
                        // planegap / 2 is integer division, 490 / 2 = 245, so the new plane is
                        // placed 245 units ahead at a height of 0.1.
                        Instantiate(builtPlane2, new Vector3(0, 0.1f, transform.position.z + this.planegap / 2), Quaternion.identity);
                        // Every new plane makes things faster: carSpeed goes up by 1 and
                        // forwardSpeed by 2.
                        carSpeed += 1;
                        myFirstPersonController.forwardSpeed += 2;
                    }
                    previousplane = ((int)(transform.position.z % 500));
                }
            }
        }
    }

    public virtual void Main()
    {
        planeheight = -0.8f;
    }

    /// <summary>
    /// Static fields outlive any one instance. They are set here once per type load, and Start
    /// resets only tapSide.
    /// </summary>
    static UpdaterScript() {
        x = 0;
        carSpeed = 0;
        score = 0;
        coincount = 0;
    }
}
