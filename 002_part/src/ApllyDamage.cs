/*
 * Tracks this object's hit points: each ApplyDamage call spawns blood at the object, subtracts the
 * damage and latches Isdead once health reaches zero or less.
 */
using UnityEngine;

public class ApllyDamage : MonoBehaviour {
	public int Starting_health;
	public int Damage ;
	public bool  Isdead ;
public	GameObject BloodPrefabe ;
	public int currentHealth = 100;
	// Use this for initialization
	void Start () {
		currentHealth = Starting_health ;
	}
	
	public void ApplyDamage(int Damage )
	{
		Instantiate(BloodPrefabe ,transform.position , transform.rotation);
		currentHealth -= Damage;
		if (currentHealth <= 0) {
			Isdead = true ; 
		}
	}
}
