/*
 * Gives level pieces invisible sensor copies and optional break-after-touches behaviour. At Start,
 * the ground, left wall, right wall and ceiling flags each make a trigger copy of the object,
 * offset 0.3 units up, right, left or down, tagged CloneG, CloneL, CloneR or CloneC, and parented
 * to the original. The copies carry this script too, and the tag checks keep them from cloning
 * again. A destroyable object counts trigger entries, then waits and destroys its parent.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StageDetails : MonoBehaviour {

	public bool isGround;
	public bool isLeftWall;
	public bool isRightWall;
	public bool isCeiling;
	public bool destroyable;
	
	public int destroyCount = 1;
	public float destroyTimer = 2.0f;

	//Clone object for animation and detection
	float newSize = 0.3f;

	int touchCounter;

	public virtual void Start (){
		// Copies carry this component and its flags; without these returns, each copy would make
		// copies of its own.
		if (gameObject.tag == "CloneG") return;
		if (gameObject.tag == "CloneL") return;
		if (gameObject.tag == "CloneR") return;
		if (gameObject.tag == "CloneC") return;
		
		
		if (isGround){
			var newPosition = transform.position;
			newPosition.y = newPosition.y + newSize;
			
			// Start on the copy runs after the tag below is set, so the copy returns early.
			var clone = (GameObject)Instantiate(gameObject, newPosition, Quaternion.identity);
			clone.tag = "CloneG";
			clone.renderer.enabled = false;
			// As a trigger, the copy reports contacts without blocking movement.
			clone.collider.isTrigger = true;
			// Parenting makes the copy follow the original and be destroyed with it.
			clone.transform.parent = gameObject.transform;
		}
		
		if (isLeftWall){
			var newPosition = transform.position;
			newPosition.x = newPosition.x + newSize;
			
			var clone = (GameObject)Instantiate(gameObject, newPosition, Quaternion.identity);
			clone.tag = "CloneL";
			// The copy also holds the triggers made above; they are removed from it.
			for (int i = 0; i < clone.transform.childCount; i++) Destroy(clone.transform.GetChild(i).gameObject);
			clone.renderer.enabled = false;
			clone.collider.isTrigger = true;
			clone.transform.parent = gameObject.transform;
		}
		
		if (isRightWall){
			var newPosition = transform.position;
			newPosition.x = newPosition.x - newSize;
			
			var clone = (GameObject)Instantiate(gameObject, newPosition, Quaternion.identity);
			clone.tag = "CloneR";
			// Destroy takes effect at the end of the frame, so childCount stays fixed and the loop
			// reaches every child.
			for (int i = 0; i < clone.transform.childCount; i++) Destroy(clone.transform.GetChild(i).gameObject);
			clone.renderer.enabled = false;
			clone.collider.isTrigger = true;
			clone.transform.parent = gameObject.transform;
		}
		
		if (isCeiling){
			var newPosition = transform.position;
			newPosition.y = newPosition.y - newSize;
			
			var clone = (GameObject)Instantiate(gameObject, newPosition, Quaternion.identity);
			clone.tag = "CloneC";
			for (int i = 0; i < clone.transform.childCount; i++) Destroy(clone.transform.GetChild(i).gameObject);
			clone.renderer.enabled = false;
			clone.collider.isTrigger = true;
			clone.transform.parent = gameObject.transform;
		}
	}

	 
	/// <summary>
	/// Returning IEnumerator makes Unity run this as a coroutine. Each entry adds one; with
	/// destroyCount 3, the third entry waits destroyTimer, 2 seconds by default, and destroys the
	/// parent, which for a sensor copy is the original piece.
	/// </summary>
	public virtual IEnumerator  OnTriggerEnter (Collider other){
		if (!destroyable) yield break;
		touchCounter++;
		print(touchCounter);
		if (touchCounter >= destroyCount){
			yield return new WaitForSeconds(destroyTimer);
			Destroy(transform.parent.gameObject);
		}
	}

}
