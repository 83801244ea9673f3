/*
 * Pooled bullet: CustomStart marks it in flight, and the first hit on an object whose tag is not
 * in the ignore list spawns an effect, plays a sound, parks the parent far back on z and stops its
 * tween, which frees the bullet again. canUse is the shared pool flag: true means idle and ready
 * to fire, false means in flight.
 */
using UnityEngine;

[System.Serializable]
public class BulletScript : MonoBehaviour {
	public GameObject destroyEmitter;
	public bool useOnTrigger;
	public int endSoundIndex = 1;
	public bool destroyPlane;

	string shootAt;
	bool shootPositive;
	float diff = 1.5f;
	bool useDiff;
	
	[HideInInspector]
	public bool canUse = true;
	
	// Works around a Unity bug: without this Start() the user would not see canUse.
	public virtual void Start () {
		canUse = true;    
	}
	// The real initialisation happens here.
	public virtual void CustomStart() {
		// useDiff is cleared here, so SetShootAt and SetShootPositive only affect a flight when
		// called after CustomStart.
		shootAt = string.Empty;
		shootPositive = false;
		diff = 1.5f;
		useDiff = false;
		canUse = false;   
	}
	public virtual void OnTriggerEnter (Collider other) {
		if(!canUse) DestroyBullet(other.gameObject);
	}
	public virtual void OnCollisionEnter(Collision collision) {
		if(!canUse) DestroyBullet(collision.gameObject);
	}
	public virtual void DestroyBullet(GameObject obj) {
		// Both the trigger and the collision path end here, so with useOnTrigger off a bullet
		// never reaches the code that sets canUse back to true.
		if(!useOnTrigger)
			return;
		
		if( obj.tag == "Enemy" || 
		    obj.tag == "Untagged" || 
		    obj.tag == "Walkway" || 
		    obj.tag == "Jumppad" ||
		    obj.tag == "Finish" ||
		    obj.tag == "Key" ||
		    obj.tag == "Ignore" ||
		    obj.tag == "Portal" ||
		    obj.tag == "Gravity Up" ||
		    obj.tag == "Gravity Down" ||
		    obj.tag == "MovingPlattform" ||
		    obj.tag == "Player")
			return;
		
		Vector3 t = transform.position;
		
		if(destroyEmitter) {
			// Example: shootAt "x", shootPositive true and diff 1.5 put the effect 0.75 to the
			// right of the bullet; any other shootAt value moves it by the full 1.5 on y.
			if(useDiff) {
				if(shootAt == "x") {
					if(shootPositive)
						t.x = t.x + diff / 2;
					else
						t.x = t.x - diff / 2;
				} else {
					if(shootPositive)
						t.y = t.y + diff;
					else
						t.y = t.y - diff;
				}
			}
		    Instantiate(destroyEmitter.particleEmitter, t, Quaternion.identity);
		}     
		PlayEndSound();
		
		int MoveToZIndex = -5000;
		Vector3 position = transform.parent.transform.position;
		position.z = MoveToZIndex;
		transform.parent.transform.position = position;
		iTween.Stop(transform.parent.gameObject);
		
		canUse = true;        
	}
	public virtual void PlayEndSound() {
		GameObject audioController = GameObject.FindGameObjectWithTag("AudioController");
		if(audioController)
			audioController.SendMessage("PlayAudioClip", endSoundIndex);
	}
	public virtual void SetShootAt(string sA) {
		useDiff = true;
		shootAt = sA;
	}
	public virtual void SetShootPositive(bool sP) {
		useDiff = true;
		shootPositive = sP;
	}
}
