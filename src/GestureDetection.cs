/*
 * Turns single-finger swipes into lane changes, jumps and sword strikes for this object, and only
 * while PONMenu.playing is set. Update follows touch 0. Began records the start point and clears
 * moving. Moved fires the first gesture whose tests pass. Ended tries the same tests only if
 * nothing fired during the drag. Left and right moves go through updateSwipe, up starts
 * jumpObject, and down sets the static hitting flag that Lycancollider reads on contact.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GestureDetection : MonoBehaviour {

public float startTime;
public Vector2 startPos;
public Vector3 pointA;
public float speed = 1.0f;
public Transform arm;
public bool couldBeSwipe;
public float minSwipeDist;
public float maxSwipeTime = 20000f;
public float minSwipeTime;
 	// Limits within which a new gesture will be registered. Exceeding any of them and you will have to stop and start your swipe again.
public float comfortZoneVerticalSwipe = 350f; // The maximum X distance allowed for a vertical swipe
public float comfortZoneHorizontalSwipe = 350f; // The maximum Y distance allowed for an horizontal swipe
public float minSwipeDistance;
     	
     	// Allowed directions, one can disallow some gestures
public bool allowGoUp = true;
public bool allowGoRight = true;
public bool allowGoLeft = true;
public bool allowGoDown = true;
 
/// <summary>
/// Set by the first gesture of a touch and cleared only by the next Began, so one touch yields at
/// most one gesture.
/// </summary>
public bool moving;
[System.NonSerialized]
public static bool jumping;
[System.NonSerialized]
public static bool hitting;

public float swipedistance = 4;
public float mynormalheight = 10;
public float previousHeight;

public GameObject iRadar;
public AudioClip swordSound;
public AudioClip jumpSound;
/// <summary>
/// True from touch start until a gesture fires during Moved; the Ended branch acts only while it is
/// still true.
/// </summary>
public bool first; //first time

	
/// <summary>
/// Replaces whatever the Inspector holds for these three fields; of them, the checks in Update read
/// only minSwipeDistance.
/// </summary>
void Awake(){
	minSwipeDist = 50;
	minSwipeTime = 0;
	minSwipeDistance = 50;
}


/// <summary>
/// Scans every child Transform, including this object's own, and plays "Idle" on each one named
/// "Lion_Run".
/// </summary>
public void goIdle(){
	Component[] children = gameObject.GetComponentsInChildren(typeof(Transform));

	foreach (Transform child in  children){
		if(child.name == "Lion_Run"){
			child.animation.Play("Idle");
		}
	}

}
/// <summary>
/// Slides 3.5 units along x over 0.1 s, to the right when the argument converts to true and to the
/// left otherwise. From x 0 a right swipe reaches 3.5, and the x &lt; 2 test in Update then refuses
/// another right move.
/// </summary>
public void updateSwipe(object right){
	if(System.Convert.ToBoolean(right)){
		StartCoroutine(MoveObject(transform,new Vector3(transform.position.x,transform.position.y,transform.position.z),new Vector3(transform.position.x + 3.5f,transform.position.y,transform.position.z),0.1f));
}else{
	StartCoroutine(MoveObject(transform,new Vector3(transform.position.x,transform.position.y,transform.position.z),new Vector3(transform.position.x - 3.5f,transform.position.y,transform.position.z),0.1f));
	}
}

/// <summary>
/// Turns up-swipes off, then moves y back and forth between the start height and 4 above it without
/// end. PingPong makes each rise take 1/speed seconds. The loop ends only when the coroutine is
/// stopped.
/// </summary>
public IEnumerator jumpStart () {
	allowGoUp = false;
	pointA = transform.position;
	

	while (true) {
		float t = Mathf.PingPong (Time.time * speed, 1);
		transform.position = Vector3.Lerp (pointA, new Vector3 (transform.position.x, pointA.y + 4, transform.position.z), t);
	
		yield return null;
	}
}



/// <summary>
/// Lerps from startPos to endPos over time seconds, with i growing by deltaTime/time each frame.
/// With time 0.2 at 60 frames per second it ends in about 12 frames, and Vector3.Lerp clamps its
/// factor, so the last step lands on endPos.
/// </summary>
public IEnumerator jumpObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
    float i= 0.0f;
    float rate= 1.0f/time;
    while (i < 1.0f) {
        i += Time.deltaTime * rate;
        thisTransform.position = Vector3.Lerp(startPos, endPos, i);
        yield return null;
    }
	

}


/// <summary>
/// Same linear move as jumpObject; any position set by other code during the move is overwritten
/// each frame.
/// </summary>
public IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
    float i= 0.0f;
    float rate= 1.0f/time;
    while (i < 1.0f) {
        i += Time.deltaTime * rate;
        thisTransform.position = Vector3.Lerp(startPos, endPos, i);
        yield return null;
    }
}

void Start () {
}


void Update () {
	
	// Only the first touch is read, so extra fingers are ignored.
	if(Input.touchCount > 0 && PONMenu.playing) {

		                Touch myTouch = Input.touches[0];
		                TouchPhase touchPhase = myTouch.phase;
		                // Each new touch resets the gesture state, so a blocked or finished
		                // gesture never carries over into the next swipe.
		                if(touchPhase == TouchPhase.Began ) {
		               		first = true;
		               		moving=false;
		                    startPos = myTouch.position;
		                    startTime = Time.time;        
		                }
		                else if( touchPhase == TouchPhase.Moved ) {
		                   
		
		                    // Tests run in the order up, down, left, right, and a drift that
		                    // passes an earlier test is claimed by it. Left and right do not
		                    // compare horizontal with vertical drift, so a mostly vertical swipe
		                    // refused by allowGoUp or by the z limit can still match left or right
		                    // if its vertical drift is under comfortZoneHorizontalSwipe.
		                    float swipeLength = (myTouch.position - startPos).magnitude;
		                   
		               

							// Checks run up, down, left, right. A swipe is vertical only when its
							// horizontal drift is under comfortZoneVerticalSwipe and under its
							// vertical drift. Example: (100,100) to (300,120) has length about 201
							// and drift 200 > 20, so it is a right-swipe.
							if( swipeLength > minSwipeDistance
								&& Mathf.Sign (myTouch.position.y  - startPos.y) > 0  // up
								&& Mathf.Abs(myTouch.position.x  - startPos.x) < comfortZoneVerticalSwipe 
								&& Mathf.Abs(myTouch.position.x  - startPos.x) < Mathf.Abs(myTouch.position.y  - startPos.y)
								&& !moving
								&& allowGoUp)
							{
								
								// Clearing first keeps the Ended branch from acting on this swipe
								// a second time.
								first = false;
								moving = true;
							
								if(!jumping){
									 if (iRadar != null){
										iRadar.transform.animation.Play("jump");
										}
									// The jump moves the object 6 units forward along z over 0.2
									// s; y is left unchanged.
									StartCoroutine(jumpObject(transform,transform.position,new Vector3(transform.position.x,transform.position.y,transform.position.z + (6)),0.2f));
									audio.volume = 1;
									audio.PlayOneShot(jumpSound);
									jumping = true;
								}			
							} else 
							
							if( swipeLength > minSwipeDistance
								&& Mathf.Sign (myTouch.position.y  - startPos.y) < 0  // down
								&& Mathf.Abs(myTouch.position.x  - startPos.x) < comfortZoneVerticalSwipe 
								&& Mathf.Abs(myTouch.position.x  - startPos.x) < Mathf.Abs(myTouch.position.y  - startPos.y)
								&& !moving
								&& transform.position.z > -3
								&& allowGoDown
								)
							{
								// A strike shows the arm renderer only when iRadar is assigned.
								// The z > -3 test refuses strikes at or behind z -3.
								first = false;
								moving = true;
								hitting = true;
								audio.volume = 1;
								audio.PlayOneShot(swordSound);
								if (iRadar != null){
								iRadar.transform.animation.Play("attack 4");
								arm.renderer.enabled = true;
								}
							}	
							
						else if( swipeLength > minSwipeDistance
										&& Mathf.Sign (myTouch.position.x  - startPos.x) < 0  // left
										&& Mathf.Abs(myTouch.position.y  - startPos.y) < comfortZoneHorizontalSwipe 
										&& !moving
										&& transform.position.x > -2
										&& allowGoLeft
										){
										// Left needs x > -2, so from x 0 one move reaches -3.5 and
										// a second left move is refused.
										first = false;
										moving = true;
										updateSwipe(false);
									}
										
									else if( swipeLength > minSwipeDistance
										&& Mathf.Sign (myTouch.position.x  - startPos.x) > 0  // right
										&& Mathf.Abs(myTouch.position.y  - startPos.y) < comfortZoneHorizontalSwipe 
										&& !moving
										&& transform.position.x < 2
										&& allowGoRight
										){
											first = false;
											moving = true;
											updateSwipe(true);
										}


		
		                }
		                else if( touchPhase == TouchPhase.Ended ) {
		                // Runs only for a touch that fired nothing while moving, such as a quick
		                // flick whose only reported motion is at release.
		                if(first){
		                                                
		                    float swipeLengthEnd = (myTouch.position - startPos).magnitude;
		                    
		                                         
							if( swipeLengthEnd > minSwipeDistance
								&& Mathf.Sign (myTouch.position.y  - startPos.y) > 0  // up
								&& Mathf.Abs(myTouch.position.x  - startPos.x) < comfortZoneVerticalSwipe 
								&& Mathf.Abs(myTouch.position.x  - startPos.x) < Mathf.Abs(myTouch.position.y  - startPos.y)
								&& !moving
								&& allowGoUp)
							{		
								// The branches below mirror the Moved tests. They leave first as
								// it is, since the next Began resets it.
								moving = true;
								
								if(!jumping){
									 if (iRadar != null){
										iRadar.transform.animation.Play("jump");
										}
									StartCoroutine(jumpObject(transform,transform.position,new Vector3(transform.position.x,transform.position.y,transform.position.z + (6)),0.2f));
									audio.volume = 1;
									audio.PlayOneShot(jumpSound);
									jumping = true;
								}			
							} else 
							
							if( swipeLengthEnd > minSwipeDistance
								&& Mathf.Sign (myTouch.position.y  - startPos.y) < 0  // down
								&& Mathf.Abs(myTouch.position.x  - startPos.x) < comfortZoneVerticalSwipe 
								&& Mathf.Abs(myTouch.position.x  - startPos.x) < Mathf.Abs(myTouch.position.y  - startPos.y)
								&& !moving
								&& transform.position.z > -3
								&& allowGoDown
								)
							{
								moving = true;
								hitting = true;
								audio.volume = 1;
								audio.PlayOneShot(swordSound);
								if (iRadar != null){
								iRadar.transform.animation.Play("attack 4");
								arm.renderer.enabled = true;
								}
							}	
						else if( swipeLengthEnd > minSwipeDistance
										&& Mathf.Sign (myTouch.position.x  - startPos.x) < 0  // left
										&& Mathf.Abs(myTouch.position.y  - startPos.y) < comfortZoneHorizontalSwipe 
										&& !moving
										&& transform.position.x > -2
										&& allowGoLeft
										){
										moving = true;
										updateSwipe(false);
									}
										
									else if( swipeLengthEnd > minSwipeDistance
										&& Mathf.Sign (myTouch.position.x  - startPos.x) > 0  // right
										&& Mathf.Abs(myTouch.position.y  - startPos.y) < comfortZoneHorizontalSwipe 
										&& !moving
										&& transform.position.x < 2
										&& allowGoRight
										){
											moving = true;
											updateSwipe(true);
										}
								}
		                }// ending	    
	}
	
// Records the height at the end of every frame, whether or not a touch was handled.
previousHeight = transform.position.y;
}
}
