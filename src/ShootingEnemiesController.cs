/*
 * Makes every enemy in objects fire together, first after half a second and then every delay
 * seconds, each shot running as its own coroutine.
 */
using UnityEngine;

[System.Serializable]
public class ShootingEnemiesController : MonoBehaviour {

	public ShootingEnemy[] objects;
	public float delay = 2.0f;
	
	public virtual void Start () {
		InvokeRepeating("ShootBullet", 0.5f ,delay);
	}
	
	public virtual void ShootBullet () {
		foreach (ShootingEnemy o  in objects)
		{
			StartCoroutine(o.Shoot());
		}
	}
}
