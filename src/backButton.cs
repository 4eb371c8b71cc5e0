using UnityEngine;


[System.Serializable]
public class backButton : MonoBehaviour
{
	
	// Initializing variables.
	public string playerName = "currentActivity";

	void Start()
	{

	}

	void Update(){
		//Using android panic safely.
		if (Application.platform == RuntimePlatform.Android){
		   // On Android the back key arrives as KeyCode.Escape. At home the app quits only when
		   // PONMenu.first is false; at home with first set, nothing happens.
		   if(Input.GetKeyDown(KeyCode.Escape)){
		   	if(PONMenu.home && !PONMenu.first){ //If were in home.
		   	Application.Quit();
		   	 //Close the app.
		  	  }else if(!PONMenu.home){
		  	  //If not, if you are in game or in menu, then back home.
		  	 PONMenu.backhomeswitch = true;
		  	   PONMenu.playing = false;
		  	 	 //Back to Home in menu
		  	  }	
		  	  }
		  	  	    }
		}
	}
