/*
 * Teleports the player between paired portals. Entering moves the Player-tagged collider to end's
 * position, but first marks end inactive so arriving inside end does not send the player straight
 * back. Leaving end clears that flag. With destroyOnExit, the portal shrinks to zero over 0.3
 * seconds and is destroyed 0.4 seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Portal : MonoBehaviour {

	public Portal end;
	public bool destroyOnExit;
	public GameObject hole;

	bool inactive;

	public virtual void  Start (){
		if (hole){
			var theHole = (GameObject)Instantiate(hole);
			theHole.transform.position = transform.position;
			// Parenting makes the hole copy move with the portal and be destroyed with it.
			theHole.transform.parent = transform;
			
			var newSize = 0.7f;
			var currentScale = theHole.transform.localScale;
			currentScale.x = newSize;
			theHole.transform.localScale = currentScale;
			
			currentScale = theHole.transform.localScale;
			currentScale.y = newSize;
			theHole.transform.localScale = currentScale;
			
			var position = theHole.transform.position;
			position.z = -10;
			theHole.transform.position = position;
		}
		
		if (destroyOnExit){
			// A one-use portal loses its SizeOnTrigger component.
			var sizeOnTrigger = (SizeOnTrigger)GetComponent(typeof(SizeOnTrigger));
			Destroy(sizeOnTrigger);
		}
	}

	 
	public virtual void  OnTriggerEnter ( Collider other  ){
		if (other.tag == "Player" && !inactive && end){
			end.SetInactive();
			other.transform.position = end.transform.position;
			// A one-use portal starts its shrink on both enter and exit; iTween.Stop in
			// DestroyAnimation halts any tween already running before the new scale begins.
			if (destroyOnExit) StartCoroutine( DestroyAnimation() );
		}
	}
	 
	public virtual void  OnTriggerExit ( Collider other  ){
		if (other.tag == "Player" && end){
			inactive = false;
			if (destroyOnExit) StartCoroutine( DestroyAnimation() );
		}
	}

	public virtual IEnumerator  DestroyAnimation (){
		if (!destroyOnExit) yield break;
		iTween.Stop(gameObject);
		// Turning off the collider stops further triggers while the shrink plays.
		collider.enabled = false;
		
		iTween.ScaleTo(gameObject, iTween.Hash("y", 0, "x", 0, "z", 0, "easeType", iTween.EaseType.linear, "time", 0.3f));
		
		yield return new WaitForSeconds (0.4f);
		Destroy(gameObject);
	}

	public virtual void  SetInactive (){
		inactive = true;
	}

}
