/*
 * Drives a guard by its distance to the Player-tagged object: beyond 35 units it calls
 * enemycahsing, and within 30 it faces the player and either fires through enemyShooting while
 * standing or plays a squat reload while sitting. The ChangeState coroutine cycles between
 * standing and sitting, and a forward raycast records whether the player is in line of sight. When
 * ApplyDamage marks it dead, the cycle stops and Death runs once, playing the death clip and
 * retagging the object "killed".
 */
using UnityEngine;
using System.Collections;

public class enemyAIGuard : MonoBehaviour {
	public GameObject player ;
	private float attackPosition ;
	private Vector3 Target_postion ;
	public bool shoot ;
	public PlayerHealthScript _playerHealth;
	private enemyShooting _EnemyShooting;
	private enemycahsing _EnemyChasing;
	public ApllyDamage _damageScript;
	public bool DeadAtOnce ;
	public float timeofShootstart ;
	public bool EnemyDead ;
	public bool rayshoot ;
	private Vector3 raycastOrigin;
	public bool Sit ;
	public bool stand = true ;
	private AudioSource EnemyAudios;
	public AudioClip DeathClip ;
	// Use this for initialization
	void Awake()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		_damageScript = GetComponent <ApllyDamage> ();
        _playerHealth = GameObject.FindGameObjectWithTag("Player").GetComponent <PlayerHealthScript> ();
		_EnemyShooting = GetComponent <enemyShooting>() ;
		_EnemyChasing = GetComponent <enemycahsing>();
		EnemyAudios = gameObject.GetComponent<AudioSource>();
	}
	
	
	void Start () {
		stand = true ;
		Sit = false ;
		StartCoroutine("ChangeState");
	}
	
	// Update is called once per frame
	void Update () {
		Target_postion = player.transform.position  ;              //represents the player postion
		attackPosition = Vector3.Distance(gameObject.transform.position,Target_postion);    //represent the distance from player  :checks the distance of the character form the enemey
		raycastOrigin = gameObject.transform.position;
		 RaycastHit hit ;
       Vector3 dir = transform.TransformDirection(Vector3.forward);
        // Casts up to 50 units along the guard's facing; if nothing is hit, rayshoot keeps its
        // previous value.
        if (Physics.Raycast(raycastOrigin, dir, out hit, 50))
		{
            if (hit.transform.tag == "Player") 
			{
				rayshoot = true ;
			}
			else if (hit.transform.tag != "Player")
			{
				rayshoot = false ;
			}
		}
		//case1 lets when the player is too far 
		if(attackPosition >35 && _damageScript.Isdead == false )
		{
			shoot = false;
			_EnemyChasing.ChasIng();
		}
		
		//case2 checks the distance of the character form the enemey
		if(attackPosition < 30 &&Time.timeScale == 1 && _damageScript.Isdead == false)      
		{
			transform.LookAt(Target_postion);
			// A standing guard fires once per 2 real seconds; a sitting guard sets shoot true
			// without firing and only loops the reload animation.
			if(stand == true  )
			{
					if(shoot == false)
					{
					shoot = true ;
					rayshoot = false ;
					timeofShootstart = Time.realtimeSinceStartup ;
					_EnemyShooting.Shoot();
					}
					else if(Time.realtimeSinceStartup - timeofShootstart> 2)
					{
						shoot = false ;
					}
			}	
			else if(Sit == true )
					{
						shoot =true ;
				if(!animation.IsPlaying("Reload_squat"))
				{
				animation. Play("Reload_squat");
				}
					}
		}
		
		//lifecondition
		if(_damageScript.Isdead == true && DeadAtOnce == false )
		{	
			// Stopping ChangeState first keeps the stand/sit cycle from changing state after
			// death.
			StopCoroutine("ChangeState");
			DeadAtOnce = true ;
			shoot = false ;
			Death() ;
		}
	}
	
	 public void Death() 
	{
		animation.GetClip("Daying_on_belt").wrapMode  = WrapMode.Once;
		animation.Play("Daying_on_belt");
		EnemyAudios.clip = DeathClip ;
		if(PlayerPrefs.GetInt("gameSound") == 1)
		{
			EnemyAudios.Play ();
		}
		else if(PlayerPrefs.GetInt("gameSound")== 0)
		{
			EnemyAudios.Stop();
		}
		gameObject.tag = "killed"  ;
		StopCoroutine ("walking");
		StopCoroutine ("walkingBack");
	}
	
	
	
	/// <summary>
	/// One cycle is 10 seconds standing and then 2 seconds sitting, after which the coroutine
	/// restarts itself; it ends once Isdead is true or stand is false on entry.
	/// </summary>
	IEnumerator ChangeState()
	{
		if(_damageScript.Isdead == false && stand == true)
		{
			yield return new WaitForSeconds(10);
			stand= false ;
			Sit = true ;
			if(Sit == true  &&  _damageScript.Isdead == false)
			{
			yield return new WaitForSeconds(2);
			Sit = false ;
			stand = true ;
			}
			else if(_damageScript.Isdead == true)
			{
			Sit = false ;
			stand = false ;
			}
			
			StartCoroutine("ChangeState");
		}
	}
	/// <summary>
	/// After 0.3 seconds this shows the player's blood splash if shoot is true and time is running,
	/// and hides it otherwise.
	/// </summary>
	IEnumerator Decreasehealth()
	{
		yield return new WaitForSeconds(0.3f);
		if(shoot == true &&Time.timeScale == 1)
		{
			GameObject.FindGameObjectWithTag("Player").SendMessage("Showsplash" , SendMessageOptions.DontRequireReceiver);
		}	
		else
		{
			GameObject.FindGameObjectWithTag("Player").SendMessage("Hidesplash" , SendMessageOptions.DontRequireReceiver);
		}
	}
}
