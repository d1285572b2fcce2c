/*
 * Shows the seconds since Awake as mm:ss on a label while time runs at normal speed and GivenTIme
 * is nonzero.
 */
using UnityEngine;

public class TimeCounter : MonoBehaviour {
	int startTime ;
	int ElapsedSeconds;
    int RoundedSeconds ;
    int DisplaySecond ;
	int DisplayMinute ;
	public UILabel label;
	string timeText ;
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
			ElapsedSeconds = (int)Time.time - startTime ;
		}
		// Elapsed time is zeroed only in the frame where it equals 60, so at 60 s the label shows
		// 00:00 and at 61 s it shows 01:01.
		if(ElapsedSeconds == 60)
		{
			ElapsedSeconds = 0;
		}
		
		RoundedSeconds  = Mathf.CeilToInt(ElapsedSeconds); 
		DisplaySecond = RoundedSeconds  % 60 ; 
		DisplayMinute = RoundedSeconds  /60 ;
	
		timeText = string.Format ("{0:00}:{1:00}",DisplayMinute , DisplaySecond);
		label.text = timeText;
		
	}
	

}
