/*
 * Keeps the helicopter's looping sound in step with the gameSound preference each frame. When
 * GameFinished is called, it runs one frame of an exit sequence: it messages the main camera,
 * turns and lifts the helicopter, may destroy the dust effect and messages the game controller.
 */
using UnityEngine;

public class ChoperAnimation : MonoBehaviour {
	public bool GameFinish ;
	private GameObject MainCamera;
	public GameObject Dust ;
	private AudioSource choperSound;

	// Use this for initialization
	void Start ()
	{
		GameFinish = false ;
		MainCamera  =  GameObject.FindGameObjectWithTag("MainCamera");
		choperSound = gameObject.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(PlayerPrefs.GetInt("gameSound") == 1)
				{
					if(!choperSound.isPlaying)
					{
						choperSound.Play ();
					}
				}
				else if(PlayerPrefs.GetInt("gameSound")== 0)
				{
					if(choperSound.isPlaying)
					{
						choperSound.Stop();
					}
				}
		if(GameFinish == true)
		{
			// The flag is cleared at once, so each GameFinished call yields exactly one frame of
			// rotation and climb, scaled by Time.deltaTime.
			GameFinish = false ;
			MainCamera.SendMessage("LookAtMethod"  , SendMessageOptions.DontRequireReceiver);
		    transform.Rotate(Vector3.up * Time.deltaTime * 2 , Space.World) ;
			if(transform.localRotation.y >= -40)
			{
			     transform.Translate(Vector3.up * Time.deltaTime * 2,Space.World) ;
				if(transform.localPosition.y >= 30)
				{
					Destroy(Dust);
				}
				GameObject.FindGameObjectWithTag("GameController").SendMessage("GameFinished" , SendMessageOptions.DontRequireReceiver);
				
			}
		}
	}
	public void GameFinished()
	{
		GameFinish = true;
	}
}
