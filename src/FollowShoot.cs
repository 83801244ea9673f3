/*
 * Turret that faces the player and fires bullets from a fixed pool. Awake parks every bullet at
 * the turret, pushed back to z -500. Start finds the player and waits startDelay before enabling
 * fire. Update either aims or starts a Shoot coroutine. Shoot takes the first idle bullet, resets
 * it through CustomStart, aims and tweens it, then allows fire again after delay.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FollowShoot : MonoBehaviour {
	public GameObject[] bullets;
	public float bulletSpeed = 40.0f;
	public float startDelay;
	public float delay = 2.0f;
	public bool lookAtTarget = true;
	public int shootSoundIndex;
	
	GameObject target;
	bool canShoot;
	
	public virtual void Awake() {
		for(int i = 0, j = bullets.Length; i < j; i++) {
			bullets[i].transform.position = transform.position;
			//move backwards..
			Vector3 TempPosition = bullets[i].transform.position;
            int MoveToZIndex = -500;
			TempPosition.z = MoveToZIndex;
			bullets[i].transform.position = TempPosition;
		}
	}
	public virtual IEnumerator Start() {
		target = GameObject.FindGameObjectWithTag("Player");
		if(startDelay > 0)
			yield return new WaitForSeconds(startDelay);
		canShoot = true;
	}
	public virtual void Update() {
		if(!canShoot) {
			if(lookAtTarget) {
                var deltaY = target.transform.position.y - transform.position.y;
                var deltaX= target.transform.position.x - transform.position.x;
                // Atan2 gives the angle in the x-y plane; a target 3 to the right and 3 up gives
                // 45 degrees, applied as a rotation about z.
                float angle = Mathf.Atan2(deltaY, deltaX) * Mathf.Rad2Deg;
				transform.rotation = Quaternion.Euler(0, 0, angle);
			}
		} else {
			// canShoot is cleared first so only one Shoot runs per cycle; Shoot sets it again
			// after delay, or at once when no bullet is free.
			canShoot = false;
			StartCoroutine(Shoot());
		}
		
	}
	public virtual IEnumerator Shoot() {
		if(!target)
			target = GameObject.FindGameObjectWithTag("Player");
		GameObject clone = GetClone();
		// Every pooled bullet is still in flight, so firing is allowed again at once and the next
		// Update tries again.
		if(!clone) {
			canShoot = true;
			yield break;
		}
		
		clone.transform.position = transform.position;
		clone.BroadcastMessage("CustomStart");
		var deltaY = target.transform.position.y - clone.transform.position.y;
		var deltaX= target.transform.position.x - clone.transform.position.x;
		float angle = Mathf.Atan2(deltaY, deltaX) * Mathf.Rad2Deg;
		clone.transform.rotation = Quaternion.Euler(0, 0, angle);
		// The travel is open-ended; the bullet returns to the pool when its BulletScript hits
		// something and sets canUse again.
		iTween.MoveBy(clone, iTween.Hash("x", 1000, "easetype", iTween.EaseType.linear, "speed", bulletSpeed));
		PlayShootSound();
		yield return new WaitForSeconds(delay);
		canShoot = true;
	}
	public virtual void PlayShootSound() {
		GameObject audioController = GameObject.FindGameObjectWithTag("AudioController");
		if(audioController)
			audioController.SendMessage("PlayAudioClip", shootSoundIndex);
	}
	public virtual bool CanUseClone(GameObject obj) {
		// Bullets with no BulletScript in their hierarchy are never picked.
		BulletScript script = (BulletScript)obj.GetComponentInChildren(typeof(BulletScript));
		if(script)
			return script.canUse;
		else
			return false;
	}
	public virtual GameObject GetClone() {
		foreach(GameObject obj in bullets) {
			if(CanUseClone(obj))
				return obj;
		}
		return null;
	}
}
