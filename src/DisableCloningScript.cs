/*
 * Destroys its own object at Awake unless Google Play Games is enabled and, when use is set, it is
 * the only object carrying its tag.
 */
using UnityEngine;

[System.Serializable]
public class DisableCloningScript : MonoBehaviour
{

	public bool use = true;
	// Use this for initialization
	public virtual void Awake ()
	{
		if(!UseGooglePlayGames())	Destroy(gameObject);

		
		if(use)
		{
			print(GetCounter());
			
			if(GetCounter() != 1)	Destroy(gameObject);
		}		
	}
	
	public virtual int GetCounter ()
	{
		return GameObject.FindGameObjectsWithTag(gameObject.tag).Length;
	}
	
	public virtual bool UseGooglePlayGames()
	{
		return (PlayerPrefs.GetInt("DeviceUseGooglePlayGames") == 1);
	}	
}
