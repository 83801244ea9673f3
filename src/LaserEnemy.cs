/*
 * Laser beam between this object and endObject that cycles through Inactive, Loading and Fire.
 * Start builds the beam once. Each state coroutine then sets status, restyles the beam, waits its
 * delay and calls NextMethod, which picks the next state from status. The beam is tagged "Enemy"
 * only in Fire, and it is hidden while Inactive.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LaserEnemy : MonoBehaviour {
	public GameObject endObject;
	public GameObject line;
	
	public Material activeMaterial;
	public Material loadMaterial;
	
	public float loadingDelay = 2.0f;
	public float fireDelay = 2.0f;
	public float inactiveDelay = 2.0f;
	
	public string shootAt = "x";
	public bool shootPositive = true;
	
	public bool checkForFinish;
	
	GameObject clone;
	bool stop;
	
	LaserStatus status = LaserStatus.Inactive;
	
	public virtual void Start() {
		DrawLine();
		StartCoroutine(SetToInactiveMode());
	}
	public virtual void DrawLine() {
		var pos1 = transform.position;
		var pos2 = endObject.transform.position;
		
		// The beam prefab is centred between the two ends and stretched along one axis to span
		// them.
		var middle = (pos1 + pos2) / 2;
		
		clone = (GameObject)Instantiate(line, middle, Quaternion.identity);
		var position = clone.transform.position;
		int MoveToZIndex = 5;
		position.z = MoveToZIndex;
		clone.transform.position = position;
		if (shootPositive) {
			if (shootAt == "x") {
				var scale = clone.transform.localScale;
				// Example: this object at x 0 and endObject at x 8 give scale.x 8; with
				// shootPositive false the subtraction is reversed, so the length stays positive
				// when the end lies to the left.
				scale.x = endObject.transform.position.x - transform.position.x;
				clone.transform.localScale = scale;
			} else {
				var scale = clone.transform.localScale;
				scale.y = endObject.transform.position.y - transform.position.y;
				clone.transform.localScale = scale;
			}
		} else {
			if (shootAt == "x") {
				var scale = clone.transform.localScale;
				scale.x = transform.position.x - endObject.transform.position.x;
				clone.transform.localScale = scale;
			} else {
				var scale = clone.transform.localScale;
				scale.y = transform.position.y - endObject.transform.position.y;
				clone.transform.localScale = scale;
			}
		}
		
		
	}
	public virtual IEnumerator SetToLoadingMode() {
		status = LaserStatus.Loading;
		clone.gameObject.tag = "Untagged";
		clone.gameObject.renderer.material = loadMaterial;
		yield return new WaitForSeconds(loadingDelay);
		NextMethod();
	}
	public virtual IEnumerator SetToFireMode() {
		status = LaserStatus.Fire;
		clone.gameObject.tag = "Enemy";
		clone.gameObject.renderer.material = activeMaterial;
		yield return new WaitForSeconds(fireDelay);
		NextMethod();
	}
	public virtual IEnumerator SetToInactiveMode() {
		status = LaserStatus.Inactive;
		clone.gameObject.tag = "Untagged";
		// The renderer is switched back on before the move to Loading, so the beam is hidden only
		// for inactiveDelay.
		clone.gameObject.renderer.enabled = false;
		yield return new WaitForSeconds(inactiveDelay);
		clone.gameObject.renderer.enabled = true;
		NextMethod();
	}
	public virtual void NextMethod() {
		// Each coroutine sets status before it waits, so this branch reads the state that has just
		// ended.
		if(status == LaserStatus.Loading) {
			StartCoroutine(SetToFireMode());
		} else if(status == LaserStatus.Fire) {
			StartCoroutine(SetToInactiveMode());
		} else {
			StartCoroutine(SetToLoadingMode());
		}
	}
	public virtual void CheckForFinish() {
		
	}
}
