using UnityEngine;

public class obstaclecollider : MonoBehaviour
{
    public AudioClip crySound;
    public AudioClip hitSound;
    public GameObject iRadar;

	// Use this for initialization
	public void Start ()
	{
	}
	
	public void OnTriggerEnter (Collider other)
	{
			// ERIC!
		if (other.gameObject.name == "Eric") {
			if((PONMenu.playing)){
				
				// Only these two plants score; each adds one point and sets UpdaterScript.tapSide
				// to 2 or 1.
				if(gameObject.name == "Plant05_e"){
						UpdaterScript.tapSide=2;
						UpdaterScript.score++;
				} else if(gameObject.name == "Plant05_f"){
						UpdaterScript.score++;
						UpdaterScript.tapSide=1;			
				}
			}
		}
		
			// minion!
		if (other.gameObject.name == "Bip01 Pelvis") {
			if((PONMenu.playing)){
				audio.volume = 1F;
				audio.PlayOneShot(hitSound);
				audio.PlayOneShot(crySound);
				
				GestureDetection.jumping = false;
				// With playing false, later triggers that check it do nothing, so this hit counts
				// once.
				PONMenu.playing=false;
               	PONMenu.first=false;
				
                if(iRadar != null){
                    iRadar.animation.CrossFade("death", 0.2f);
                }
			}
		}
	}
}
