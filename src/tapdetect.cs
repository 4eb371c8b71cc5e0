/*
 * Turns single-finger taps during an unpaused run into jumps with a sound and an animation. A tap
 * on the right half of the screen calls st, which plays the edge jump and slides this object 5
 * units forward along z over 0.2 seconds. A tap on the left half calls dt, which plays the jump
 * animation with no move. UpdaterScript.tapSide decides which sides are allowed, and PONMenu
 * resets tapCount when the game goes home.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class tapdetect : MonoBehaviour
{
    public GameObject iRadar;
    public GameObject pp;
    [NonSerialized]
    public static int tapCount;
    public AudioClip jumpsound;

    public virtual void Start()
    {
        tapCount = 0;
    }
    /// <summary>
    /// Same per-frame lerp as in PONMenu; st's call covers 5 units in 0.2 seconds, so about 12
    /// frames at 60 fps.
    /// </summary>
    public virtual IEnumerator jumpObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
    {
        var i = 0.0f;
        var rate = 1.0f/time;
        while (i < 1.0f) {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return 0;
        }
    }
    public virtual void dt()
    {
        // Sets the volume of the AudioSource on this object to full before playing the clip once.
        audio.volume = 1;
        audio.PlayOneShot(this.jumpsound);
        iRadar.transform.animation.Play("jump");
        Debug.Log("double tap");
    }
    public virtual void st()
    {
        audio.volume = 1;
        audio.PlayOneShot(this.jumpsound);
        iRadar.transform.animation.Play("edge jump up");
        // The target only changes z, so x and y stay at their values from the tap for the whole
        // 0.2 seconds of the jump.
        StartCoroutine(this.jumpObject(transform, transform.position, new Vector3(transform.position.x, transform.position.y, transform.position.z+5), 0.2f));
        Debug.Log("sinle tap");
    }
    public virtual void Update()
    {
        if ((Input.touchCount > 0 && PONMenu.playing && !pause1.paused)) {
            if ((Input.GetTouch(0).phase == TouchPhase.Began)) {
                Touch tap1 = Input.touches[0];
                // Counts only touches that begin while playing and not paused. The first is
                // swallowed, and PONMenu resets tapCount to 0 on going home.
                tapCount = (tapCount + 1);
                if ((tapCount < 2)) {
                    return;
                }
                // A tap exactly on the middle of the screen counts as the right half, because this
                // test uses >=.
                if ((tap1.position.x >= (float)Screen.width / 2)) {
                    // UpdaterScript.tapSide gates the sides: 0 allows both, 1 only the right, 2
                    // only the left.
                    if ((UpdaterScript.tapSide == 0 || UpdaterScript.tapSide == 1)) {
                        st();
                    }
                }
                else {
                    if ((tap1.position.x <= (float)Screen.width / 2)) {
                        if ((UpdaterScript.tapSide == 0 || UpdaterScript.tapSide == 2)) {
                            dt();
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
