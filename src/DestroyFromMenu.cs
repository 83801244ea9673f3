/*
 * Destroys its own GameObject at Start when FromMenu is 1, the value InitValues writes on each
 * Awake.
 */
using UnityEngine;

[System.Serializable]
public class DestroyFromMenu : MonoBehaviour {

	 
	public virtual void  Start (){
		if (LoadFromMenu()) Destroy(gameObject);
	}

	public virtual bool  LoadFromMenu () {
		return PlayerPrefs.GetInt("FromMenu") == 1;
	}

}
