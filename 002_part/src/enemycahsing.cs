/*
 * Holds references to its object's EnemyAI and ApllyDamage and finds the Player-tagged object
 * again each frame; ChasIng only plays the "Pointing_standing" animation.
 */
using UnityEngine;

public class enemycahsing : MonoBehaviour {
public EnemyAI _enemyAiScript;
public ApllyDamage _damageScript;
public Vector3 Patroleposition;

public GameObject Target; 
	
	void Awake() {
		
	}
	// Use this for initialization
	void Start () {
		_enemyAiScript = GetComponent <EnemyAI> ();
		_damageScript = GetComponent <ApllyDamage> ();
	}
	
	// Update is called once per frame
	void Update () {
	Target = GameObject.FindGameObjectWithTag("Player");
			
			
	}
	
	public void ChasIng()
	{
		
		animation.Play("Pointing_standing");
		
	}
	
}
