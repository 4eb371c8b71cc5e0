using System;
using UnityEngine;

[Serializable]
public class myFirstPersonController : MonoBehaviour
{
    /// <summary>
    /// The current forward speed of the Player, in units a second. PONMenu sets it to 0 at home,
    /// and each ground section adds 2.
    /// </summary>
    [NonSerialized]
    public static float forwardSpeed;
    /// <summary>
    /// The normal running speed, restored when a run starts and by gameOver.
    /// </summary>
    [NonSerialized]
    public static float forwardSpeedBackup;

    static myFirstPersonController() {
        forwardSpeedBackup = 10;
        forwardSpeed = forwardSpeedBackup;
    }
}
