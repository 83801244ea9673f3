/*
 * Checks the saved "AudioTyp" audio mode end to end. The first test builds a menu scene with a
 * mouse handler and a sound manager, changes the mode by button and by touch swipes while reading
 * the saved value and the drawn label, then plays effect clips under several modes and loads
 * levels to see which song plays and which manager survives. The second test checks the listener
 * volume that a level sets for each mode.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests
{
	[Fact]
	public void J7_AudioModesAndMusic()
	{
		Scene.Start(0);
		PlayerPrefs.SetInt("AudioTyp", 2);
		Scene.Add<MouseScript>(new GameObject("Mouse"), m => m.isMenu = true);
		AudioClip menu = Scene.Clip("menu"), early = Scene.Clip("early"), late = Scene.Clip("late");
		GameObject music = new GameObject("SoundManager");
		AudioSource source = music.AddComponent<AudioSource>();
		Scene.Add<SoundManager>(music, s => { s.menuSong = menu; s.gameSongs = new[] { new GameSong { song = early, fromLevel = 3, toLevel = 4 }, new GameSong { song = late, fromLevel = 5, toLevel = 6 } }; });
		Engine.Step();
		Assert.Equal(menu, source.clip);
		Assert.Equal(1, AudioListener.volume);

		// The Change Audio button cycles the saved mode and shows its label for 2 s.
		Scene.Press("Change Audio");
		// Starting from mode 2, one press gives mode 1 and the single label "Music".
		Assert.Equal((1, "Music"), (PlayerPrefs.GetInt("AudioTyp"), Scene.Texts().Single()));
		Engine.Run(2.1f);
		Assert.Empty(Scene.Texts());
		// A right swipe goes on, a left swipe goes back.
		Input.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(1500, 0) });
		Engine.Step(3);
		Input.SetTouches();
		Engine.Step();
		Assert.Equal((3, "FX"), (PlayerPrefs.GetInt("AudioTyp"), Scene.Texts().Single()));
		// Effects only: the music is muted, the listener is not.
		Assert.Equal((1f, 0f), (AudioListener.volume, source.volume));
		Input.SetTouches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(-1500, 0) });
		Engine.Step(3);
		// The left swipe brings the mode back to 1 and the music back to full volume.
		Assert.Equal((1, 1f), (PlayerPrefs.GetInt("AudioTyp"), source.volume));

		// Effects are muted in modes 1 and 4.
		GameObject effects = new GameObject("Effects") { tag = "AudioController" };
		AudioSource fx = effects.AddComponent<AudioSource>();
		Scene.Add<AudioController>(effects, a => a.clips = new[] { Scene.Clip("boom") });
		// The mode is still 1 from the left swipe, so this call and the one in mode 4 both leave
		// the effect source unplayed.
		effects.SendMessage("PlayAudioClip", (object)0);
		PlayerPrefs.SetInt("AudioTyp", 4);
		effects.SendMessage("PlayAudioClip", (object)0);
		Assert.Empty(fx.played);
		PlayerPrefs.SetInt("AudioTyp", 3);
		effects.SendMessage("PlayAudioClip", (object)0);
		// There is only one clip, so index 1 falls past its end, and only the index 0 call in mode
		// 3 is recorded.
		effects.SendMessage("PlayAudioClip", 1);
		Assert.Single(fx.played);

		// One sound manager across scenes, playing each level's song by its range.
		Application.LoadLevel(5);
		Engine.Step();
		// The second manager is destroyed on the next step, while the first one, carried over from
		// the earlier scene, keeps its source.
		GameObject copy = new GameObject("SoundManager");
		copy.AddComponent<AudioSource>();
		copy.AddComponent<SoundManager>();
		Engine.Step();
		Assert.False(copy);
		Assert.True(music);
		// Level 5 falls in the late song's range of 5 to 6, level 4 in the early song's range of 3
		// to 4, and level 2 in neither range, so the menu song plays.
		Assert.Equal(late, source.clip);
		Application.LoadLevel(4);
		Engine.Step(2);
		Assert.Equal(early, source.clip);
		Application.LoadLevel(2);
		Engine.Step(2);
		Assert.Equal(menu, source.clip);
	}

	[Fact]
	public void LevelSoundSetsTheListenerVolumeByMode()
	{
		Scene.Start(3);
		new GameObject("Sound").AddComponent<LevelSound>();
		// Modes 1 to 3 keep the listener at full volume, and only mode 4 silences it.
		foreach ((int mode, float volume) in new[] { (1, 1f), (2, 1f), (3, 1f), (4, 0f) })
		{
			PlayerPrefs.SetInt("AudioTyp", mode);
			Engine.Step();
			Assert.Equal(volume, AudioListener.volume);
		}
	}
}
