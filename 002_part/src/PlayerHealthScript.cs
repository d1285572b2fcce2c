/*
 * Holds the player's health and its slider and reports death to the game controller. It also
 * toggles a blood overlay on request and plays a movement sound when the player's position changes
 * between frames.
 */
using UnityEngine;

public class PlayerHealthScript : MonoBehaviour {
	public float currentHealth = 100;
    public float maxWidth = 215f;
	public UISlider HealthBar;
	public int damage   =10 ;
	public bool PlayerIsDead ;
	public bool levelFaill;
	public GameObject bloodSplash ;
	private AudioSource MovingSound ;
	public GameObject[] aliveobjects;
	public Vector3 oldPosition;
	private Vector3  NewPosition ; 
	private float timeToMove  ;
	private bool walk ;
	void Awake()
	{
		
	}
	// Use this for initialization
	void Start () {
		
		MovingSound = gameObject.GetComponent<AudioSource>();
		// The bar is scaled against 90, so the default health of 100 gives 1.11 and a health of 45
		// gives 0.5.
		HealthBar.sliderValue = currentHealth/90f;
		oldPosition = gameObject.transform.position ;
	}
	
	// Update is called once per frame
	void Update () {
		NewPosition = gameObject.transform.position ;
		if(NewPosition == oldPosition)
		{
			MovingSound.Stop();
		}
		else if(walk == false)    
		{   
			// The sound is restarted at most once per 0.1 real seconds, and oldPosition only
			// advances here, so it lags behind the player while walk is true.
			walk = true ;
			timeToMove  = Time.realtimeSinceStartup;    
			PlayAudio();
			oldPosition = NewPosition ;
		}
		else if(Time.realtimeSinceStartup - timeToMove  >0.1f)  
		{
			walk = false ;
		}
		Debug.Log("Player Health"+currentHealth);
	}
	
	public void ApplyDamage(float Damage)
	{
		currentHealth -= Damage;
        HealthBar.sliderValue = currentHealth/90f;
		if(currentHealth <= 0.00f)
		{
			PlayerIsDead = true ;
			GameObject.FindGameObjectWithTag("gamcontroler").SendMessage("LevelFail", SendMessageOptions.DontRequireReceiver );
			// The key includes a trailing space, so anything reading it must use the same key
			// exactly.
			PlayerPrefs.SetInt("LevelFailed ", 1);
		}
	}
	public void getHealth(int a)
	{
		if(currentHealth < 90)
		{
			currentHealth +=a ;
			HealthBar.sliderValue = currentHealth/90f;
		}
	}
	public void Showsplash()
	{
		bloodSplash.SetActive(true);
	}
	public void Hidesplash()
	{
		bloodSplash.SetActive(false);
	}
	public void PlayAudio()
	{
		MovingSound.Play ();
	}
}
