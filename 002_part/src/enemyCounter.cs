using UnityEngine;

/// <summary>
/// Each frame it deletes every object tagged "killed", so bodies disappear in the frame after the
/// death animation begins.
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
		// levelUp is false at start, so LevelUP is sent on the first frame and never again.
		if(levelUp == false)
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
			Destroy(dead);
		}
	}
	
}
