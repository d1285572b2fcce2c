/*
 * Sets ShootOnDistantFire when a collider whose object is named "Bullet(Clone)" enters this
 * trigger.
 */
using UnityEngine;

public class Bulletdetect : MonoBehaviour {
	public bool ShootOnDistantFire ;
	public void OnTriggerEnter(Collider other)
	{
		Debug.Log (other.gameObject.name);
		if(other.gameObject.name == "Bullet(Clone)")
		{
			ShootOnDistantFire = true ;
		}
	}

}
