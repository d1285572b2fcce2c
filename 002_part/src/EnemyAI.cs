/*
 * Drives a patrolling enemy by its distance to the Player-tagged object: beyond 35 units it walks
 * forward, between 25 and 35 it asks enemycahsing to chase, and under 25 it faces the player and
 * fires through enemyShooting. Two coroutines turn it back and forth every 15 seconds while it is
 * alive. Once ApplyDamage marks it dead, Death runs a single time, plays the death clip and sound,
 * retags it "killed" and adds to a kill count shared by all instances.
 */
using UnityEngine;
using System.Collections;
public class EnemyAI : MonoBehaviour
{
	private GameObject player;
	public float attackPosition;
	private Vector3 Target_postion;
	public bool playerInRange;
	public Vector3 chaseposition;
	public bool chase;
	public bool shoot;
	public PlayerHealthScript _playerHealth;
	private enemyShooting _EnemyShooting;
	private enemycahsing _EnemyChasing;
	public ApllyDamage _damageScript;
	public bool DeadAtOnce;
	public float timeofShootstart;
	/// <summary>
	/// Static, so it counts deaths across every EnemyAI in the scene.
	/// </summary>
	public static int Enemykilled;
	public bool EnemyDead ;
	private AudioSource EnemyAudio;
	public AudioClip EnemyDeathsound ;
	
	public bool default_Animation = true ;
	
	private float patrolling_Speed = 0.3f; 
	public float speed_enemy = 0.4f ;

	void Awake() {
		player = GameObject.FindGameObjectWithTag ("Player");
		EnemyAudio = gameObject.GetComponent<AudioSource>();
		_damageScript = GetComponent <ApllyDamage> ();
        _playerHealth = player.GetComponent <PlayerHealthScript> ();
		_EnemyShooting = GetComponent <enemyShooting>() ;
		_EnemyChasing = GetComponent<enemycahsing>();
		// Only objects tagged "gaurd" get gravity on their rigidbody.
		if(gameObject.tag == "gaurd" )
		{
			gameObject.rigidbody.useGravity  = true ;
		}
	}
	
	void Start () {

	if(default_Animation == true)    
		{                                             
			StartCoroutine("walking");        //start walking one way
			default_Animation = false;
		}
	}
	
	void Update () {
		Target_postion = player.transform.position  ;              //represents the player postion
		attackPosition = Vector3.Distance(transform.position,Target_postion);    //represent the distance from player  :checks the distance of the character form the enemey
		
		//case1 if too far 
		if(attackPosition >35 && _damageScript.Isdead == false )
		{
			shoot = false ;
			default_Animation = true ;
			animation.Play("Walking");
			transform.Translate(Vector3.forward *speed_enemy  *Time.deltaTime) ;   //walk along the way
		}
		
		//case2 encountering the enemy
		if(attackPosition < 35 && attackPosition > 25 && _damageScript.Isdead == false )
		{
			// A distance of exactly 35 or exactly 25 falls outside this band and its neighbours,
			// so the enemy takes no action that frame.
			shoot = false ;
			_EnemyChasing.ChasIng();
			
		}
		//case3 enounter while attacking 
		if(_damageScript.Isdead == false && attackPosition < 25 && Time.timeScale == 1 )      
		{
			transform.LookAt (Target_postion);
			// Fires once, then keeps shoot true until 2 real seconds pass, so while in range Shoot
			// is called roughly every 2 seconds regardless of timeScale.
			if (shoot == false) {
				shoot = true;
				timeofShootstart = Time.realtimeSinceStartup;
				_EnemyShooting.Shoot ();
			} else if (Time.realtimeSinceStartup  - timeofShootstart>2) {
				shoot = false;
			}
		}
		
		// DeadAtOnce makes Death run only in the first frame that Isdead is seen.
		if(_damageScript.Isdead == true && DeadAtOnce == false )
		{
			DeadAtOnce = true ;
			shoot = false ;
			Death() ;
		}
	}
	
	 public void Death() 
	{
		animation.GetClip("Daying_on_belt").wrapMode  = WrapMode.Once;
		animation.Play("Daying_on_belt");
		EnemyAudio.clip = EnemyDeathsound ;
		if(PlayerPrefs.GetInt("gameSound") == 1)
		{
			EnemyAudio.Play ();
		}
		else if(PlayerPrefs.GetInt("gameSound")== 0)
		{
			EnemyAudio.Stop();
		}
			gameObject.tag = "killed"  ;
		StopCoroutine ("walking");
		StopCoroutine ("walkingBack");

		Enemykilled++;
	}
	/// <summary>
	/// walking and walkingBack start each other after 15 seconds, facing -90 and then 90 degrees on
	/// Y, so the forward walk in Update alternates direction until death.
	/// </summary>
	IEnumerator walking()
		{
			yield return new WaitForSeconds(15);
			transform.rotation = Quaternion.Euler(0,-90,0);
			if(!_damageScript.Isdead)
			{
			StartCoroutine ("walkingBack" );
			}
			else if(_damageScript.Isdead)
			{
				StopCoroutine("walkingBack");
			}
		}

		IEnumerator walkingBack()
		{
			
			yield return new WaitForSeconds(15);
			transform.rotation = Quaternion.Euler(0,90,0);
			if(!_damageScript.Isdead)
			{
			StartCoroutine ("walking" );
			}
			else if(_damageScript.Isdead)
			{
				StopCoroutine("walking");
			}
		}
}
