using UnityEngine;

[System.Serializable]
public class tutorialscript : MonoBehaviour {

	public GUITexture me;
	public GUITexture t2;

	public tutorialscript () {}

	// Start is called on the frame when a script is enabled just before
	// any of the Update methods is called the first time.
	public virtual void  Start () {
		var th = me.texture.height;
		var tw = me.texture.width;
		var h = Screen.height;
		var w = Screen.width;
		// The sizes are integers, so the ratios divide as floats; 1024 by 768 gives screenRatio
		// 1.33.
		var screenRatio = (float)w / h;
		
		var imageRatio = (float)tw / th;
		
		float bh;
		float bw;
		
		// Fills the screen height when the image is no wider than the screen, otherwise the width.
		if(imageRatio <= screenRatio) {
			bh = h;
			bw = h * imageRatio;
		}
		else {
			bw = w;
			bh = bw / imageRatio;
		}       
		
		// t1 sits a quarter screen left, t2 a quarter right.
		if (me.gameObject.transform.name == "t1")  me.pixelInset = new Rect(w / -4, h / -4, bw, bh);
		else if (me.gameObject.transform.name == "t2")  me.pixelInset = new Rect(w / 4, h / -4, bw, bh);
	}
	// Update is called once per frame
	public virtual void  Update () {
		// When the tutorial clip stops, this image hides and t1 hands over to t2.
		if (!me.gameObject.transform.animation.IsPlaying("tutorial"))  {
			// if the tutorial animation has ended deactivate the object
			me.gameObject.active = false;
			
			Debug.Log("name="+me.gameObject.transform.name);
			
			// activate the t2 animation
			if (me.gameObject.transform.name == "t1") {
				t2.active = true;
				t2.animation.Play("tutorial");
				Debug.Log("enabling t2");
			}
		}
	}
	public virtual void  Main () {}
}
