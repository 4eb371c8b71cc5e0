/*
 * Handles on-screen buttons by casting a ray from the main camera through a single touch and
 * matching the hit object's name. pause toggles Time.timeScale, homeButton sets
 * PONMenu.backhomeswitch so PONMenu can do the going-home work, rate opens the store page and
 * flags rating, and playButton starts a new run by setting PONMenu's static flags directly. rating
 * and clearing are reset at the top of each Update, so they stay true only until the next frame.
 */
using System;
using UnityEngine;

[Serializable]
public class pause1 : MonoBehaviour
{
    private Ray ray;
    public RaycastHit hit;
    public TextMesh guiPause;
    [NonSerialized]
    public static bool paused;
    [NonSerialized]
    public static bool rating;
    public GUIText thisscore;
    public GameObject Eric;
    public GameObject Player;
    [NonSerialized]
    public static bool clearing;
    public Transform arm;

    public virtual void Awake()
    {
    }
    public virtual void Start()
    {
        paused = false;
        clearing = false;
    }
    public virtual void togglePause()
    {
        // Setting timeScale to 0 freezes every deltaTime-based movement, and tapdetect also
        // ignores taps while paused is true.
        if ((paused == true)) {
            Time.timeScale = 1;
            paused = false;
            guiPause.text = "Pause";
        }
        else {
            Time.timeScale = 0;
            paused = true;
            guiPause.text = "Resume";
        }
    }
    public virtual void Update()
    {
        rating = false;
        clearing = false;
        // While not paused the label is forced back to "Pause" every frame.
        if (paused != true) {
            guiPause.text = "Pause";
        }
        if ((Input.touchCount == 1)) {
            // Buttons are found only by the hit transform's name, so a renamed scene object stops
            // responding.
            ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
            if (Physics.Raycast(ray, out hit)) {
                if ((hit.transform.name == "pause")) {
                    // Pause, home and play act on TouchPhase.Ended, so they fire once when the
                    // finger lifts; rate acts on Began.
                    if ((Input.GetTouch(0).phase == TouchPhase.Ended)) {
                        togglePause();
                    }
                }
                if ((hit.transform.name == "homeButton")) {
                    if ((Input.GetTouch(0).phase == TouchPhase.Ended)) {
                        PONMenu.backhomeswitch = true;
                    }
                }
                if ((hit.transform.name == "rate")) {
                    if ((Input.GetTouch(0).phase == TouchPhase.Began)) {
                        rating = true;
                        // Opens the game's store page; rating stays true for this frame only.
                        Application.OpenURL("market://details?id=com.example.runner.game");
                    }
                }
                if ((hit.transform.name == "playButton")) {
                    if ((Input.GetTouch(0).phase == TouchPhase.Ended)) {
                        // Saves this run's score and raises the stored high score only when it is
                        // beaten.
                        PlayerPrefs.SetInt("This_Score", UpdaterScript.score);
                        if ((UpdaterScript.score > PlayerPrefs.GetInt("High_Score", 0))) {
                            PlayerPrefs.SetInt("High_Score", UpdaterScript.score);
                        }
                        // Resets Player's x and z to 0, taking the height from this object's own y
                        // rather than from Player.
                        Player.transform.position = new Vector3(0, transform.position.y, 0);
                        myFirstPersonController.forwardSpeed = myFirstPersonController.forwardSpeedBackup;
                        UpdaterScript.score = 0;
                        thisscore.text = (0 + "");
                        PONMenu.first = true;
                        PONMenu.playing = true;
                        PONMenu.home = false;
                        PONMenu.clearing = true;
                        clearing = true;
                        arm.renderer.enabled = false;
                        if ((Eric == null)) {
                            Debug.Log("Uh Oh, there is no Radar GO");
                        }
                        else {
                            Eric.transform.animation.CrossFade("run B", 0);
                        }
                        // Moves Player forward by one frame's step right away, using the speed
                        // just restored.
                        if ((PONMenu.first && PONMenu.playing)) {
                            Player.transform.Translate((Vector3.forward * Time.deltaTime * myFirstPersonController.forwardSpeed));
                        }
                    }
                }
            }
        }
    }
    public virtual void Main()
    {
    }
}
