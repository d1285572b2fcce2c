using UnityEngine;

/// <summary>
/// Shows elapsed time as mm:ss, counted from Awake in whole seconds of scaled time.
/// </summary>
public class TimeCounter : MonoBehaviour {
	int startTime ;
	int RestSeconds;
    int RoundedRestSecond ;
    int DisplaySecond ;
	int DisplayMint ;
	public UILabel label;
	string text1 ;
	public int GivenTIme = 5 ;
	public bool LevelFail ;
	void Awake()
	{
		startTime = (int)Time.time ;
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.timeScale == 1 && GivenTIme != 0)
		{
			TimerScale() ;
		}
	}
	public void TimerScale()
	{
		if(Time.timeScale == 1)
		{
			RestSeconds = (int)Time.time - startTime ;
		}
		// At exactly 60 the seconds drop back to 0, so the display shows 00:00 instead of 01:00
		// for that second.
		if(RestSeconds == 60)
		{
			RestSeconds = 0;
		}
		
		RoundedRestSecond  = Mathf.CeilToInt(RestSeconds); 
		DisplaySecond = RoundedRestSecond  % 60 ; 
		DisplayMint = RoundedRestSecond  /60 ;
	
		text1 = string.Format ("{0:00}:{1:00}",DisplayMint , DisplaySecond);
		label.text = text1;
		
	}
	

}
