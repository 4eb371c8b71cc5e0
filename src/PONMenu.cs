/*
 * Runs the home screen and the start and end of each run, working through static flags that the
 * other scripts read and set. Start shows the front camera and marks the game as at home. In
 * Update, one touch that begins while at home switches to the back camera, resets score and coins,
 * restores the forward speed and sets first and playing, and from then on this object moves
 * forward every frame. When pause1 sets backhomeswitch, the next Update puts everything back at
 * the start, saves the scores to PlayerPrefs, refreshes the labels and calls into the current
 * Android activity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PONMenu : MonoBehaviour
{
    /// <summary>
    /// The front camera is shown at home and the back camera during a run; every path here enables
    /// one and disables the other.
    /// </summary>
    public Camera camfront;
    public Camera camback;
    [NonSerialized]
    public static bool first;
    [NonSerialized]
    public static bool playing;
    [NonSerialized]
    public static bool clearing;
    [NonSerialized]
    public static bool home;
    [NonSerialized]
    public static bool backhomeswitch;
    public Transform eric;
    private Transform thisTransform;
    public GameObject iRadar;
    public GUIText highscore;
    public GUIText totalcoin;
    public GUIText thisscore;
    public Transform arm;
    public GUITexture t1;
    public GUITexture t2;

    public float speed;
    public PONMenu() {
        this.speed = 0.1f;
    }
    /// <summary>
    /// Moves from startPos to endPos over time seconds, one step per frame; with time 0.2 at 60
    /// fps, i grows by about 0.083 a frame and reaches 1 after about 12 frames. Lerp clamps i, so
    /// an overshoot on the last frame still ends exactly at endPos.
    /// </summary>
    public virtual IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        var i = 0.0f;
        var rate = 1.0f/time;
        while (i < 1.0f) {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return 0;
        }
    }
    public virtual void RorateObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        var j = 0.0f;
        var rate = 1.0f/time;
        while (j < 1.0f) {
            j += Time.deltaTime * rate;
        }
    }
    public virtual void Start()
    {
        if ((iRadar == null)) {
            Debug.Log("Uh Oh, there is no Radar GO");
        }
        else {
            iRadar.transform.animation.CrossFade("idle", 0);
        }
        // Puts the flags in the home state, so the first single touch starts a run.
        playing = false;
        first = false;
        camfront.enabled = true;
        camback.enabled = false;
        home = true;
    }
    public virtual void Update()
    {
        // Cleared at the top of every Update, so a run start leaves clearing true only until the
        // next Update.
        clearing = false;
        if (backhomeswitch) {
            tapdetect.tapCount = 0;
            UpdaterScript.tapSide = 0;
            backhomeswitch = false;
            // Going home restores x and z to their start values and keeps the current height.
            gameObject.transform.position = new Vector3(0, transform.position.y, 0);
            eric.transform.position = new Vector3(0.07933104f, eric.transform.position.y, 0.1917926f);
            // A forward speed of 0 stops the per-frame move at the end of Update, even if playing
            // is still set.
            myFirstPersonController.forwardSpeed = 0;
            UpdaterScript.carSpeed = 1;
            iRadar.transform.animation.CrossFade("idle", 0);
            camfront.enabled = true;
            camback.enabled = false;
            first = false;
            home = true;
            PlayerPrefs.SetInt("This_Score", UpdaterScript.score);
            PlayerPrefs.SetInt("This_Coin_Score", UpdaterScript.coincount);
            // Coins add up across runs; for example a stored total of 10 plus 3 coins this run
            // saves 13.
            PlayerPrefs.SetInt("Total_Coin", (PlayerPrefs.GetInt("Total_Coin", 0) + UpdaterScript.coincount));
            // The high score only ever goes up, and the label below reads it back after this
            // update.
            if ((UpdaterScript.score > PlayerPrefs.GetInt("High_Score", 0))) {
                PlayerPrefs.SetInt("High_Score", UpdaterScript.score);
            }
            highscore.text = (PlayerPrefs.GetInt("High_Score", 0) + "");
            totalcoin.text = (PlayerPrefs.GetInt("Total_Coin", 0) + "");
            // Calls the Java method Launch on the current Unity player activity, then disposes
            // both wrappers to release their Java references.
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("Launch");
            jo.Dispose();
            jc.Dispose();
        }

        // Only an exact single touch starts a run, and only in the frame it begins.
        if ((Input.touchCount == 1)) {
            if ((Input.GetTouch(0).phase == TouchPhase.Began)) {
                // pause1.rating is set when a touch on the rate button begins, so checking it here
                // keeps that touch from also starting a run.
                if ((!first && home && !pause1.rating)) {
                    t1.active = true;
                    t2.active = false;
                    UpdaterScript.tapSide = 0;
                    camfront.enabled = false;
                    camback.enabled = true;
                    gameObject.transform.position = new Vector3(0, transform.position.y, 0);
                    // Going home sets forwardSpeed to 0, so the backup value is copied back in
                    // before the run starts.
                    myFirstPersonController.forwardSpeed = myFirstPersonController.forwardSpeedBackup;
                    UpdaterScript.score = 0;
                    UpdaterScript.coincount = 0;
                    thisscore.text = (0 + "");
                    first = true;
                    playing = true;
                    home = false;
                    clearing = true;
                    arm.renderer.enabled = false;
                    if ((iRadar == null)) {
                        Debug.Log("Uh Oh, there is no Radar GO");
                    }
                    else {
                        iRadar.transform.animation.CrossFade("run B", 0);
                    }
                }
            }
        }

        // The step is scaled by deltaTime, so the speed is in units per second and stops while
        // Time.timeScale is 0.
        if ((first && playing)) {
            transform.Translate((Vector3.forward * Time.deltaTime * myFirstPersonController.forwardSpeed));
        }
    }
    public virtual void Main()
    {
    }
}
