/*
 * Handles menu and in-level input. An audio mode kept in the PlayerPrefs key "AudioTyp" cycles on
 * the "Change Audio" button or a horizontal swipe, and OnGUI briefly shows the new mode as a
 * label. In menus a released tap raycasts and sends CustomOnMouseDown to the hit collider, and
 * Escape or joystick button 1 returns to level 0. Holding that key on level 0 quits. Update runs
 * the notification timer, FixedUpdate adds up swipe distance in inputX and inputY, and both scene
 * changes send fadeOut to the main camera, then wait one second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MouseScript : MonoBehaviour {
	public bool isMenu = false;
	public GUIStyle guiStyle;
	public Button titleScript;
	public float swipeSpeed = 0.05f;
	public float inputX = 0f;
	public float inputY = 0f;

	private bool swiping = false;
	private bool showAudioNotification = false;
	private float audioNotificationTimer = 0f;
	private AudioTyp currentAudioTyp = AudioTyp.MusicAndEffects;
	private float btnTime;


	public void Start () {
		if(!UseTouch()) {
			SetCursor();
		} else {
			Screen.showCursor = false;
		}
		
		// A missing key reads as 0; a stored 0 becomes MusicAndEffects in memory only and is not
		// saved.
		currentAudioTyp = (AudioTyp)LoadAudioTyp();
		if((int)currentAudioTyp == 0) {
			currentAudioTyp = AudioTyp.MusicAndEffects;
		}
	}
	
	public void SetCursor() {
		// show cursor in menu level
		if (isMenu) {
			Screen.showCursor = true;
		} else {
			Screen.showCursor = false;
		}
	}

	/// <summary>
	/// Steps forward through MusicAndEffects, MusicOnly, EffectsOnly, Silence and back, saving each
	/// step; a value matching none is left as it is.
	/// </summary>
	public void ChangeAudio () {
		if (currentAudioTyp == AudioTyp.MusicAndEffects) {
			currentAudioTyp = AudioTyp.MusicOnly;
			SaveAudioTyp();
		} else if (currentAudioTyp == AudioTyp.MusicOnly) {
			currentAudioTyp = AudioTyp.EffectsOnly;
			SaveAudioTyp();
		} else if (currentAudioTyp == AudioTyp.EffectsOnly) {
			currentAudioTyp = AudioTyp.Silence;
			SaveAudioTyp();
		} else if (currentAudioTyp == AudioTyp.Silence) {
			currentAudioTyp = AudioTyp.MusicAndEffects;
			SaveAudioTyp();
		}
	}

	// reverse changeAudio
	public void ChangeAudioLeft () {
		if (currentAudioTyp == AudioTyp.MusicAndEffects) {
			currentAudioTyp = AudioTyp.Silence;
			SaveAudioTyp();
		} else if (currentAudioTyp == AudioTyp.MusicOnly) {
			currentAudioTyp = AudioTyp.MusicAndEffects;
			SaveAudioTyp();
		} else if (currentAudioTyp == AudioTyp.EffectsOnly) {
			currentAudioTyp = AudioTyp.MusicOnly;
			SaveAudioTyp();
		} else if (currentAudioTyp == AudioTyp.Silence) {
			currentAudioTyp = AudioTyp.EffectsOnly;
			SaveAudioTyp();
		}
	}

	public void Update () {
		// The timer counts only while the label is shown; pressing the button restarts it, and
		// past 2 seconds the label hides.
		if(showAudioNotification) {
			audioNotificationTimer += Time.deltaTime;
		}

		// change music	
		if (Input.GetButtonDown ("Change Audio")) {
			this.ChangeAudio();

			this.showAudioNotification = true;
			this.audioNotificationTimer = 0;
		}
		
		if(audioNotificationTimer > 2) {
			this.showAudioNotification = false;
		}
			
		if(isMenu) {
		
			// check mouse input for multitouch input mode
			if (Input.touchCount > 0) { // instead of GetMouseButton(0)
				// Only the first touch is read, and it acts on release, not on touch start.
				Touch touch = Input.GetTouch(0);
				
				// when touch event ended
				if(touch.phase == TouchPhase.Ended) {
					Ray ray = Camera.main.ScreenPointToRay (touch.position);
                	RaycastHit hit = new RaycastHit();
                	if (Physics.Raycast (ray, out hit)) {
                   		hit.collider.SendMessage ("CustomOnMouseDown", SendMessageOptions.DontRequireReceiver);
                	}
				}
			}

			// go back to TitleScene
			if (Input.GetKeyDown(KeyCode.Joystick1Button1) || Input.GetKeyDown(KeyCode.Escape)) {
				// On level 0 this does nothing; the hold timer below takes over there.
				if(Application.loadedLevel != 0) {
					// go to level 0
					StartCoroutine(this.LoadLevel(0));
				}
			}

			// btnTime grows only on level 0 while the key is held and returns to 0 on release;
			// after 1.5 seconds, about 90 frames at 60 fps, the quit coroutine starts.
			if(Input.GetKey(KeyCode.Joystick1Button1) || Input.GetKey(KeyCode.Escape)) {
				if(Application.loadedLevel == 0) {
					btnTime += Time.deltaTime;
				}
			} else {
				btnTime = 0;
			}
			
			if(btnTime >= 1.5f) {
				// quit game
				StartCoroutine(QuitApplication());
			}
		} // isMenu
	}
	
	public void FixedUpdate () {
		if(isMenu) {
			if (Input.touchCount > 0) {
				// In menus any moved first touch adds its delta, scaled by swipeSpeed.
				if(Input.GetTouch(0).phase == TouchPhase.Moved) {
		    		inputX += Input.GetTouch (0).deltaPosition.x * swipeSpeed; 
		    		inputY += Input.GetTouch (0).deltaPosition.y * swipeSpeed;
			    }	    
			} else if (Input.touchCount == 0) {
	        	inputX = 0;
	        	inputY = 0;
	            swiping = false;
	        }
		} else {
		    if (Input.touchCount > 0) {
				// In levels only touches between 25% and 90% of screen height count (Unity's touch
				// y starts at the bottom). On a 1000-pixel screen that is y from 250 to 900.
				if(Input.GetTouch(0).phase == TouchPhase.Moved 
					&& Input.GetTouch(0).position.y > Screen.height * 0.25f
					// prevent touch event for pause button
					&& Input.GetTouch(0).position.y < Screen.height - (Screen.height*0.1f)
				) {
		    		inputX += Input.GetTouch (0).deltaPosition.x * swipeSpeed; 
		    		inputY += Input.GetTouch (0).deltaPosition.y * swipeSpeed;
		    	}
	    	} else if (Input.touchCount == 0) {
	        	// Lifting every finger clears the totals and the swipe latch, so the next gesture
	        	// can change audio again.
	        	inputX = 0;
	        	inputY = 0;
	            swiping = false;
	        }
	    } // isMenu
	    
	    // A right swipe needs inputX over 125 with inputY within ±150; at the default swipeSpeed
	    // of 0.05 that is 2500 pixels of horizontal movement. The swiping latch allows one change
	    // per gesture.
	    if (inputX > 125 && inputY > -150 && inputY < 150) {
            if (!swiping) {
            	ChangeAudio();
            }
            swiping = true;
        }
        
        if (inputX < -125 && inputY > -150 && inputY < 150) {
            if (!swiping) {
            	ChangeAudioLeft();
            }
            swiping = true;
        }
        
        // While the latch holds, the label stays visible and its timer restarts each fixed step.
        if(swiping) {
        	showAudioNotification = true;
        	audioNotificationTimer = 0;
        }
	}

	public IEnumerator QuitApplication () {
		// SendMessage needs a fadeOut receiver on the main camera, or Unity logs an error.
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(1);
		
		// quit game
		Application.Quit();
		yield break;
	}

	public IEnumerator LoadLevel(int theLevel) {
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(1);
		Application.LoadLevel(theLevel);
	}

	/// <summary>
	/// Draws only the audio label; both branches after it return without drawing anything more.
	/// </summary>
	public void OnGUI () {
		ShowAudioNotification();
		
		if(isMenu) {
			if(titleScript && !titleScript.IsStartAnimationCompleted()) {
				return;
			}
		} else {
			// dont show anything in the level
			return;
		}
	}

	public void ShowAudioNotification() {
		if(this.showAudioNotification) {
			// GUI y grows downward, so on a 1000-pixel screen the label sits at y=900 in levels
			// and y=100 in menus, centred horizontally.
			Rect currentPos = new Rect(Screen.width/2, Screen.height*(9.0f/10), 1, 1);
			if(isMenu) {
				currentPos = new Rect(Screen.width/2, Screen.height-(Screen.height*(9.0f/10)), 1, 1);
			}
			
			// Reads the saved mode, not currentAudioTyp; a stored value matching no mode draws
			// nothing.
			if(LoadAudioTyp() == (int)AudioTyp.MusicAndEffects) {
				GUI.Label(currentPos, "Music + FX", guiStyle);
			} else if(LoadAudioTyp() == (int)AudioTyp.MusicOnly){
				GUI.Label(currentPos, "Music", guiStyle);
			} else if(LoadAudioTyp() == (int)AudioTyp.EffectsOnly){
				GUI.Label(currentPos, "FX", guiStyle);
			} else if(LoadAudioTyp() == (int)AudioTyp.Silence){
				GUI.Label(currentPos, "Silence", guiStyle);
			} 
		}
	}

	public int LoadAudioTyp() {
		return PlayerPrefs.GetInt("AudioTyp");
	}

	public void SaveAudioTyp() {
		PlayerPrefs.SetInt("AudioTyp", (int)this.currentAudioTyp);
	}
	
	public bool UseTouch() {
		return PlayerPrefs.GetInt("UseTouchInput") == 1; 
	}
}
