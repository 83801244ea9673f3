/*
 * Fires pooled bullet objects one at a time at a fixed interval. After an optional start delay,
 * LateUpdate starts Shoot whenever canShoot is set and clears the flag first, so only one shot
 * runs at a time. Shoot takes the first bullet whose BulletScript reports canUse, parents it to
 * this enemy, sends it setup messages and moves it with iTween. It sets the flag again after delay
 * seconds.
 */
using System;
using UnityEngine;
using System.Collections;
using Boo.Lang;

[Serializable]
public class ShootingEnemy : MonoBehaviour
{
	public GameObject[] bullets;
	public float bulletSpeed = 40;
	public float startDelay;
	public float delay = 2;
	public int shootSoundIndex;
	public string shootAt = "x";
	public bool shootPositive = true;
	private bool canShoot;
	public virtual void Awake()
	{
		// Every pooled bullet starts at the shooter's position.
		for (int i = 0; i < bullets.Length; i++)
		{
			bullets[i].transform.position = transform.position;
		}
	}

	public virtual IEnumerator Start()
	{
		if (startDelay > 0)
		{
			yield return new WaitForSeconds(startDelay);
		}
		canShoot = true;
	}

	public virtual void LateUpdate()
	{
		if (!canShoot)
		{
			return;
		}
		canShoot = false;
		StartCoroutine(Shoot());
	}

    public virtual IEnumerator Shoot() {
        GameObject clone = this.GetClone();
        // When no bullet is usable the flag comes back at once, so LateUpdate retries on the next
        // frame.
        if (!clone) {
            this.canShoot = true;
            yield break;
        }
        clone.transform.parent = transform;
        clone.transform.position = transform.position;
        // CustomStart uses the default message options, so some component in the clone must handle
        // it; the next two messages may go unhandled.
        clone.BroadcastMessage("CustomStart");
        clone.BroadcastMessage("SetShootAt", this.shootAt, SendMessageOptions.DontRequireReceiver);
        clone.BroadcastMessage("SetShootPositive", this.shootPositive, SendMessageOptions.DontRequireReceiver);
        if (this.shootPositive) {
            // shootAt is used as the iTween axis key, "x" by default, and the bullet moves 1000
            // units along it at bulletSpeed, repeating.
            iTween.MoveBy(clone, iTween.Hash(new object[]
			{
                this.shootAt,
				1000,
				"easetype",
				iTween.EaseType.linear,
				"speed",
				this.bulletSpeed,
				"loopType",
				"loop"
			}));
        }
        else {
            iTween.MoveBy(clone, iTween.Hash(new object[]
			{
                this.shootAt,
				-1000,
				"easetype",
				iTween.EaseType.linear,
				"speed",
				this.bulletSpeed,
				"loopType",
				"loop"
			}));
        }
        this.PlayShootSound();
        // This wait spaces the shots, since canShoot stays false until it ends.
        yield return new WaitForSeconds(this.delay);
        this.canShoot = true;
        yield break;
    }

	public virtual void PlayShootSound()
	{
		GameObject audioController = GameObject.FindGameObjectWithTag("AudioController");
		if (audioController != null)
		{
			audioController.SendMessage("PlayAudioClip", shootSoundIndex);
		}
	}

	public virtual bool CanUseClone(GameObject obj)
	{
		// A bullet with no BulletScript anywhere in its hierarchy is never chosen.
		BulletScript component = (BulletScript) obj.GetComponentInChildren(typeof(BulletScript));
		if (component != null)
		{
			return component.canUse;
		}
		return false;
	}

	public virtual GameObject GetClone()
	{
		// Returns the first usable bullet in array order, or null when none is usable.
		for (int i = 0; i < bullets.Length; i++)
		{
			if (this.CanUseClone(bullets[i]))
			{
				return bullets[i];
			}
		}
		return null;
	}

	public virtual void Main()
	{
	}

}
