/*
 * Runs a bomb's countdown from the game clock and shows the seconds left on a tagged UI label. At
 * zero it plays the explosion sound if sound is on, messages the player, spawns the blast effect
 * and destroys the bomb 1.5 seconds later. BoomExploded limits that explosion step to a single
 * frame.
 */
using UnityEngine;

public class BombCounter : MonoBehaviour {

	public int countDownTime;
	public int StartTime;
	public int TimeLeft ;
	public int ResetSecconds ;
	public int timetodisplay ;
	public GameObject BombEffect ;
	private AudioSource ExplosionSound;
	public Vector3 raycastOrigin;
	public Material DestroyedMaterial;
	public UISlider BombLifeBar;
	private float color ;
	public GameObject BombCounterObject ;
	public UILabel textOfLabel;
	public int gameTime = 5;
	private bool BoomExploded ;
	// Use this for initialization
	void Start () {
		BoomExploded = false ;
		countDownTime = gameTime;
		StartTime = (int) Time.time ;
		ExplosionSound = gameObject.GetComponent<AudioSource>();
		BombCounterObject = GameObject.FindGameObjectWithTag ("BombCounter");
		textOfLabel = BombCounterObject.GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		raycastOrigin = transform.position ; 
		// These are whole seconds since Start: with StartTime 10 and Time.time 12.7 this gives 2,
		// so ResetSecconds becomes 5 - 2 = 3.
		TimeLeft = (int)Time.time - StartTime ;
		ResetSecconds = countDownTime - TimeLeft;
		// Clamping to 0..5 keeps the label from ever showing a negative count once the time is up.
		ResetSecconds = Mathf.Clamp(ResetSecconds , 0,5);
		textOfLabel.text = "Counter="+ResetSecconds ; 
		if(ResetSecconds <= 0) 
		{
			textOfLabel.text = string.Empty ; 
			ResetSecconds = 0 ;
		}
		if(ResetSecconds == 0 && BoomExploded == false)
		{
			ResetSecconds = 0;
			if(PlayerPrefs.GetInt("gameSound") == 1)
				{
					if(!ExplosionSound.isPlaying)
					{
						ExplosionSound.Play ();
					}
					else if(PlayerPrefs.GetInt("gameSound")== 0)
					{
						if(ExplosionSound.isPlaying)
						{
							ExplosionSound.Stop();
						}
					}
				}
			GameObject.FindGameObjectWithTag("Player").SendMessage("ChangeMaerial", SendMessageOptions.DontRequireReceiver);
			Instantiate(BombEffect , gameObject.transform.position , gameObject.transform.rotation);
			Destroy (gameObject , 1.5f);
			BoomExploded = true ;
			
		}
		
	}
	
	
	void OnGUI()
	{
		
	}
}
