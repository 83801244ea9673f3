/*
 * Plays background music through one persistent AudioSource: the menu song in menu scenes, and
 * elsewhere a song chosen by scene index range. The first instance survives scene loads, and later
 * copies destroy themselves. Each frame, Update restarts playback when the scene switches between
 * menu and level, when the level's song differs, or when the clip has ended. It then applies the
 * AudioTyp setting to the listener and music volume.
 */
using UnityEngine;

[System.Serializable]
public class GameSong  {
	
	public AudioClip song;
	/// <summary>
	/// The range is inclusive on both ends; GetSongForLevel takes the first covering entry, so
	/// overlapping ranges resolve by array order.
	/// </summary>
	public int fromLevel;
	public int toLevel;
}

[System.Serializable]
public class SoundManager : MonoBehaviour {
	public GameSong[] gameSongs;
	public AudioClip menuSong;
	public float songSpace = 0.5f;
	private bool isMenu;
	private AudioClip currentSong;	
	[System.NonSerialized]
	private static SoundManager instance;

	public static SoundManager GetInstance()
    {
       return instance;
    }
	
	public virtual void Awake () {

		// A second manager arriving with a new scene destroys itself, so the song already playing
		// is not interrupted.
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
		}
		else
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}
	
	public virtual void Start () {
		isMenu = IsMenu();
	}
		
	public virtual void Update () {
		
		if (isMenu != IsMenu()) 	{
			isMenu = IsMenu();
			audio.Stop();
			audio.clip = null;
			audio.Stop();
		}
		
		// Stopping here lets the isPlaying check below start the new level's song in the same
		// frame.
		if (currentSong != GetSongForLevel() && !isMenu) audio.Stop();
		if (!audio.isPlaying)
			PlaySong();
		
		// Typ 0 = Standard
		// Typ 1 = Without Music
		// Typ 2 = Without SoundEffects
		// Typ 3 = Without Music AND SoundEffects
		switch((AudioTyp)LoadAudioTyp())
		{
		case AudioTyp.Silence:
			AudioListener.volume = 0;     			break;
		case AudioTyp.EffectsOnly:
			// Only the music, which this source plays, is muted.
			AudioListener.volume = 1;     audio.volume = 0;			break;
		default:
			AudioListener.volume = 1;	audio.volume = 1;	break;
		}
	}
	
	public virtual void PlaySong () {
		
		// get song
		if(IsMenu()) audio.clip = menuSong;
		else
		{
			currentSong = GetSongForLevel();
			audio.clip = currentSong;
		}
		audio.Play();
	}
	
	// Return song for the current level
	public virtual AudioClip GetSongForLevel ()
	{
		// Example: with an entry for scenes 3 to 5, scene 4 gets that song, while scene 9 with no
		// match falls back to menuSong.
		int i = Application.loadedLevel;
		foreach(GameSong g in gameSongs)
		{
			if(g.toLevel >= i && g.fromLevel <= i)
				return g.song;
		}
		
		// return default song
		return menuSong;
	}
	
    // Load Audio Typ
	public virtual int LoadAudioTyp () {
		return PlayerPrefs.GetInt("AudioTyp");
	}
	
	public virtual bool IsMenu () {
		var s = Application.loadedLevelName;
		// Menu scenes are recognised only by these names; any other scene is treated as a level.
		return (s == "Credits" || s == "MainMenu" || s == "More" || s == "ModeSelect" || s == "Controls" );
	}
}
