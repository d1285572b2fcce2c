using UnityEngine;

/// <summary>
/// Each frame it deletes every object tagged "killed" whose death animation and sound are over.
/// </summary>
public class enemyCounter : MonoBehaviour {
	public GameObject[] DeadBodies ;
	public bool levelUp;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		DeadBodies = GameObject.FindGameObjectsWithTag("killed");
		
		DestroyDead();
		// LevelUP is sent once, in the first frame with no enemy or guard left alive.
		if(levelUp == false && GameObject.FindGameObjectsWithTag("Enemy").Length == 0 && GameObject.FindGameObjectsWithTag("guard").Length == 0)
		{
			GameObject.FindGameObjectWithTag("gamcontroler").SendMessage("LevelUP", SendMessageOptions.DontRequireReceiver);
			GameObject.FindGameObjectWithTag("Player").SendMessage("Hidesplash" , SendMessageOptions.DontRequireReceiver);
			levelUp = true ;
		}
	}
	public void DestroyDead()
	{
		foreach(GameObject dead in DeadBodies)
		{
			if(!dead.animation.isPlaying && !dead.GetComponent<AudioSource>().isPlaying)
			{
				Destroy(dead);
			}
		}
	}
	
}
