using UnityEngine;

/// <summary>
/// An enemy's bullet: it is destroyed after destructionTime, or when it reaches playerTarget, to which
/// it first sends damageMethodName with damage.
/// </summary>
public class Projectile : MonoBehaviour {
	public GameObject playerTarget;
	public float damage;
	public float destructionTime;
	public string damageMethodName;
	// Use this for initialization
	void Start () {
		Destroy(gameObject, destructionTime);
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject == playerTarget)
		{
			playerTarget.SendMessage(damageMethodName, damage, SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}
}
