using UnityEngine;

[System.Serializable]
public class LevelSound : MonoBehaviour {

	public AudioClip songs;


	// Use this for initialization
	public virtual void Awake () {

	}
	
	public virtual void Start () {
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		// Typ 0 = Standard
		// Typ 1 = Without Music
		// Typ 2 = Without SoundEffects
		// Typ 3 = Without Music AND SoundEffects
		switch((AudioTyp)LoadAudioTyp())
		{
		case AudioTyp.Silence:
			AudioListener.volume = 0;     			break;
		case AudioTyp.EffectsOnly:
			// The effects stay audible; SoundManager mutes the music.
			AudioListener.volume = 1;     			break;
		default:
			AudioListener.volume = 1;		break;
		}
	}
	
	// Load Audio Typ
	public virtual int LoadAudioTyp () {
		return PlayerPrefs.GetInt("AudioTyp");
	}
}
