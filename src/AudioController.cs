/*
 * Plays one clip from clips by index through the object's audio source, unless the AudioTyp
 * preference selects silence or music only.
 */
using UnityEngine;

[System.Serializable]
public class AudioController : MonoBehaviour {

	public AudioClip[] clips;

	public virtual void PlayAudioClip (int index) {
		switch(LoadAudioTyp()){
			case (int)AudioTyp.Silence:
				break;
			case (int)AudioTyp.MusicOnly:
				break;
			default:
				// An index past the end of clips plays nothing.
				if(index < clips.Length)
					audio.PlayOneShot(clips[index]);
				break;
		}
	}

	//Audio typ definitions
	public virtual int LoadAudioTyp () {
		return PlayerPrefs.GetInt("AudioTyp");
	}

	public virtual void Main() {}
}
