/*
 * Fires at the Player-tagged object on request. Shoot plays the firing clip that matches the
 * object's tag, spawns a projectile from the gun outlet and plays the fire sound if sound is on.
 * BulletFire gives the projectile Projectile and Rigidbody components, aims it just above the
 * player and launches it. The coroutines read EnemyAI.shoot to apply periodic damage and to flash
 * the muzzle spark.
 */
using UnityEngine;
using System.Collections;

public class enemyShooting : MonoBehaviour {
	private EnemyAI _enemyAiScript;
	private PlayerHealthScript _playerHealth;
	private ApllyDamage _damageScript;
	public GameObject PorjectilePrefabe; 
	public GameObject bloodSplsh ; 
	public GameObject _BulletSpark;
	public AudioClip BulletFireSound ;
	public AudioClip EnemyDeathSound ;
	public AudioSource EnemyAudios;
	public bool decreseHealth ;
	public bool playAudio;
	public GameObject Player ; 
	private Vector3 TargetPosition ;
	public GameObject GunOutLet ;
	public Vector3 BulletPosition ; 
    public GameObject pro;
    public GameObject target;

	// Use this for initialization
	void Start () {
		target = GameObject.FindGameObjectWithTag("Player");
		Player = GameObject.FindGameObjectWithTag("Player");
		BulletPosition = GunOutLet.transform.position ;
		_enemyAiScript = GetComponent <EnemyAI> ();
		_damageScript = GetComponent <ApllyDamage> ();
		_playerHealth = GameObject.FindGameObjectWithTag("Player").GetComponent <PlayerHealthScript> ();
		EnemyAudios = gameObject.GetComponent<AudioSource>();
		// Setting both fire clips to play once makes each Shoot call produce a single firing
		// animation.
		animation.GetClip("Fire_standing").wrapMode  = WrapMode.Once;
		animation.GetClip("Fire_squat").wrapMode  = WrapMode.Once;
	}
	// Update is called once per frame
	void Update () {
	}
	public void Shoot()
	{
		 // Nothing happens while the game is paused or time is scaled.
		 if(Time.timeScale == 1)
		{
		 if(gameObject.tag == "Enemy") 
		{   
			if(!animation.IsPlaying("Fire_squat"))
			{
			animation.Play("Fire_squat");
			}
		} 
		if(gameObject.tag == "guard") 
		{   
			if(!animation.IsPlaying("Fire_standing"))
			{
			animation.Play("Fire_standing"); 
			}
		} 
			BulletFire();
			EnemyAudios.clip = BulletFireSound ;
			if(PlayerPrefs.GetInt("gameSound") == 1)
			{
				EnemyAudios.Play ();
			}
			else if(PlayerPrefs.GetInt("gameSound")== 0)
			{
				EnemyAudios.Stop();
			}
		}
	}
	 IEnumerator Decreasehealth()
	{
		// Every 3 seconds it deals 5 damage and shows the splash if EnemyAI.shoot is set, and
		// otherwise deals 0 and hides the splash. It then starts a fresh copy of itself.
		yield return new WaitForSeconds(3);
		if(_enemyAiScript.shoot == true && Time.timeScale == 1)
		{
			_playerHealth.ApplyDamage(5);
			GameObject.FindGameObjectWithTag("Player").SendMessage("Showsplash" , SendMessageOptions.DontRequireReceiver);
		}	
		else
		{
			_playerHealth.ApplyDamage(0);
			GameObject.FindGameObjectWithTag("Player").SendMessage("Hidesplash" , SendMessageOptions.DontRequireReceiver);
		}
		StartCoroutine ("Decreasehealth" , 4);
		if(_playerHealth.currentHealth == 0.00f)
		{
			StopCoroutine("Decreasehealth");
		}
	}
	IEnumerator MUzzalEffect()
	{
		// The shoot flag is checked only on entry; the spark then appears after 2 seconds and
		// stays on for 1 second.
		if(Time.timeScale == 1 && _enemyAiScript.shoot == true)
		{
			yield return new WaitForSeconds(2);
			_BulletSpark.SetActive(true);
			yield return new WaitForSeconds(1);
			_BulletSpark.SetActive(false);
		}
		else
		{
			_BulletSpark.SetActive(false);
		}
	}
	public void BulletFire()
	{
         pro = Instantiate(PorjectilePrefabe , GunOutLet.transform.position , GunOutLet.transform.rotation) as GameObject;
        if(!pro.GetComponent<Projectile>()) {
            pro.AddComponent("Projectile");
        }
        if(!pro.rigidbody) {
            pro.AddComponent("Rigidbody");
        }
		// The projectile ignores the shooter's collider, so it cannot collide with the object that
		// fired it.
		Physics.IgnoreCollision(collider, pro.collider);
        pro.rigidbody.useGravity = false;
        Projectile projectile = pro.GetComponent<Projectile>();
        projectile.playerTarget = target;
        projectile.damage = 10;
        projectile.destructionTime = 4.0f;
        // This method name matches PlayerHealthScript.ApplyDamage, which takes the damage amount.
        projectile.damageMethodName = "ApplyDamage";
       
		// Aims 1.5 units above the target's pivot, then sets the velocity to 100 units per second
		// along that heading.
		pro.transform.LookAt(target.transform.position + new Vector3(0, 1.5f, 0));
        pro.rigidbody.velocity = pro.transform.forward * 100;
	}

}
