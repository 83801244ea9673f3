using UnityEngine;

/// <summary>
/// One piece of a changing ground; ChangingGroundController shows and hides it.
/// </summary>
[System.Serializable]
public class ChangingGround : MonoBehaviour {

	public virtual void ShowStage () {
		renderer.enabled = true;
		collider.enabled = true;
	}

	public virtual void HideStage () {
		renderer.enabled = false;
		collider.enabled = false;
	}

}
