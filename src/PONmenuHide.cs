/*
 * Each frame, shows or hides interface elements from the PONMenu.playing and PONMenu.home flags.
 * The pause text and score show during play, and the tap prompt shows on home. When neither flag
 * is set, the end-screen buttons and final score appear.
 */
using UnityEngine;

[System.Serializable]
public class PONmenuHide : MonoBehaviour {
	
	public GUIText tap; //Tap
	public GUIText score; //score
	public GUIText finalScore; //FinalScore
	
	public GUIText finalHsTitle;
	
	public GUITexture t1; //t1
	public GUITexture t2; //t2
	
	public GUIText mscore; //score
	public GUIText mscoreTitle; //Title
	
	public Transform menu;
	
	public TextMesh pause;
	public TextMesh gohome;
	public TextMesh goplay;

	void Start(){

	}


void Update () {
	if(PONMenu.playing){
	pause.active = true;
	}else{
	pause.active = false;
	}

	if(PONMenu.home){
	tap.enabled = true;
	mscore.enabled = true;
	mscoreTitle.enabled = true;
	// In this class t1 and t2 are only ever hidden.
	t1.active = false;
	t2.active = false;
	}else{
	tap.enabled = false;
	mscore.enabled = false;
	mscoreTitle.enabled = false;
	}
	
	if(PONMenu.playing){
	score.enabled = true;
	}else{
	score.enabled = false;
	}

	
if(!PONMenu.playing && !PONMenu.home){
	gohome.active = true;
	goplay.active = true;
	finalScore.active = true;
 	// The high-score title appears only when the current score beats the stored "High_Score",
 	// which counts as 0 if never saved.
 	if(UpdaterScript.score > PlayerPrefs.GetInt ("High_Score", 0)){
 	finalHsTitle.active = true;	
 	}
}else{
	gohome.active = false;
	goplay.active = false;	
	finalScore.active = false;
	finalHsTitle.active = false;
}
}
}
