/*
 * Drives a platformer player: each frame Update picks ground or air movement from keyboard axes or
 * on-screen arrow touches, adds jump, walkway and jumppad offsets and gravity that can be flipped,
 * then moves the CharacterController. Trigger callbacks change shared fields such as gravityUp,
 * movementDiff, jumpDiff, isOnMovingPlattform and finished, and Update reads them on the next
 * frame. Death and level completion go through ReloadLevel and ShowFinishScreen, which write
 * statistics to PlayerPrefs and start one of the fade-and-load coroutines. These coroutines share
 * the loading flag. Sound requests wait in currentSound until LateUpdate plays them, and body
 * parts are animated with iTween tweens and repeating Invoke calls set up in Start.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PlayerScript : MonoBehaviour
{
	/// <summary>
	/// Ground speed applied to an input of -1..1. It is also the forced walking speed while
	/// walkAfterFinish holds during finish or spawn.
	/// </summary>
	public float moveSpeed = 35f;

	public float airSpeed = 35f;

	public float jumpSpeed = 75f;

	/// <summary>
	/// Added to vertical speed every second, and also used as the largest vertical speed allowed in
	/// the direction gravity pulls.
	/// </summary>
	public float gravity = 300f;

	public bool lastLevel;

	/// <summary>
	/// When set, standing on a moving or falling platform counts as grounded from trigger state
	/// alone, without asking the controller.
	/// </summary>
	public bool useGroundedRaycast;

	public bool useWalkTrack = true;

	public GameObject walkTrack;

	/// <summary>
	/// Scales vertical speed on entering a gravity trigger; 0.75 keeps 75% of the current speed.
	/// </summary>
	public float gravityValueChange = 0.75f;

	private bool spawning;

	private bool walkAfterFinish;

	private Vector3 moveDirection = Vector3.zero;

	private bool moved;

	private CollisionFlags movement;

	/// <summary>
	/// Stops a held touch on the up arrow from jumping again. It is reset to true only once no
	/// touches remain, or when a touch hits a side arrow.
	/// </summary>
	private bool touchEnded = true;

	private bool isGrounded;

	private bool loading;

	private bool isOnMovingPlattform;

	/// <summary>
	/// Walkway speed added to ground x velocity. It stays set until the walkway trigger is left.
	/// </summary>
	private float movementDiff;

	/// <summary>
	/// Final multiplier on the whole velocity vector, including y.
	/// </summary>
	private float speedDiff = 1f;

	/// <summary>
	/// Extra jump speed from a jumppad, used up by the next jump.
	/// </summary>
	private float jumpDiff;

	private bool gravityUp;

	private GUITexture leftArrow;

	private GUITexture rightArrow;

	private GUITexture upArrow;

	public BodyBartsController bodyParts;

	public SoundsController sounds;

	/// <summary>
	/// Rest pose of the body parts, captured in Start so animations can restore it.
	/// </summary>
	private Vector3 bodyScale;

	private Vector3 bodyPosition;

	private Vector3 leftEyePosition;

	private Vector3 rightEyePosition;

	private Vector3 leftArmPosition;

	private Vector3 rightArmPosition;

	private Vector3 leftLegPosition;

	private Vector3 rightLegPosition;

	private float eyeHeight;

	/// <summary>
	/// Idle animation values; while moving, the speed is tripled and the delay divided by three.
	/// </summary>
	private float bodyAnimationSpeed = 0.75f;

	private float bodyMoveSpeed = 0.75f;

	private float bodyDelay = 1f;

	private float bodyAnimationDelay = 1f;

	private bool finished;

	private bool walking;

	private bool wasInAir;

	/// <summary>
	/// Walk cycle step 0..3, advanced by DoWalkAnimation.
	/// </summary>
	private int legCounter;

	private bool legAnimationActive;

	private Vector3 lastPosition;

	private bool useTouchControls;

	private bool isDebug;

	private bool isIntro;

	public IntroController introController;

	/// <summary>
	/// One-slot sound queue filled by SetSoundEffect and emptied by LateUpdate.
	/// </summary>
	private SoundEffect currentSound = SoundEffect.NoSound;

	[HideInInspector]
	public bool death;

	/// <summary>
	/// Reads the debug and touch settings in Awake so they are known before Start decides whether
	/// to look up the touch arrows.
	/// </summary>
	public virtual void Awake()
	{
		if (PlayerPrefs.GetInt("UseDebugOptions") == 1)
		{
			isDebug = true;
		}
		useTouchControls = ShowTouchControls();
	}

	/// <summary>
	/// Runs as a coroutine. The rest pose has to be recorded before BodyAnimation starts moving the
	/// parts. FootSteps then repeats every 0.25 s after 0.5 s, and the leg cycle repeats every 0.1
	/// s. Only in Level1 with the intro enabled does isIntro block horizontal motion, restart and
	/// sounds for introTime seconds.
	/// </summary>
	public virtual IEnumerator Start()
	{
		if (useTouchControls)
		{
			FindGUIControls();
		}
		bodyScale = bodyParts.body.transform.localScale;
		bodyPosition = bodyParts.body.transform.localPosition;
		leftEyePosition = bodyParts.leftEye.transform.localPosition;
		rightEyePosition = bodyParts.rightEye.transform.localPosition;
		leftArmPosition = bodyParts.leftArm.transform.localPosition;
		rightArmPosition = bodyParts.rightArm.transform.localPosition;
		leftLegPosition = bodyParts.leftLeg.transform.localPosition;
		rightLegPosition = bodyParts.rightLeg.transform.localPosition;
		eyeHeight = bodyParts.leftEye.transform.localScale.z;
		BodyAnimation();
		if (useWalkTrack)
		{
			InvokeRepeating("FootSteps", 0.5f, 0.25f);
		}
		InvokeRepeating("DoWalkAnimation", 0.25f, 0.1f);
		if (introController.useIntro && Application.loadedLevelName == "Level1")
		{
			isIntro = true;
			yield return new WaitForSeconds(introController.introTime);
			isIntro = false;
		}
	}

	/// <summary>
	/// Needs objects tagged ArrowLeft, ArrowRight and ArrowUp in the scene. It is only called when
	/// touch controls are on.
	/// </summary>
	public virtual void FindGUIControls()
	{
		leftArrow = GameObject.FindWithTag("ArrowLeft").guiTexture;
		rightArrow = GameObject.FindWithTag("ArrowRight").guiTexture;
		upArrow = GameObject.FindWithTag("ArrowUp").guiTexture;
	}

	public virtual void Update()
	{
		CharacterController controller;
		if (isDebug && Input.GetKeyDown(KeyCode.U))
		{
			ShowFinishScreen(false);
		}
		if (isDebug && Input.GetKeyDown(KeyCode.P))
		{
			StartCoroutine(LoadLevelWithFade(51));
		}
		// While a press is in progress, touching a side arrow re-arms jumping. Touching the up
		// arrow keeps it disarmed and stops the scan, so holding up jumps only once.
		if (Input.touchCount == 0)
		{
			touchEnded = true;
		}
		else if (!touchEnded)
		{
			foreach (Touch touch in Input.touches)
			{
				if (leftArrow.HitTest(touch.position))
				{
					touchEnded = true;
				}
				if (rightArrow.HitTest(touch.position))
				{
					touchEnded = true;
				}
				if (upArrow.HitTest(touch.position))
				{
					touchEnded = false;
					break;
				}
			}
		}
		// Cycles the four audio modes: MusicAndEffects, MusicOnly, EffectsOnly, Silence, then back
		// to MusicAndEffects. Any other stored value is left unchanged.
		if (Input.GetButtonDown("Change Audio"))
		{
			AudioTyp audioTyp = (AudioTyp)LoadAudioTyp();
			if (audioTyp == AudioTyp.MusicAndEffects)
			{
				PlayerPrefs.SetInt("AudioTyp", (int)AudioTyp.MusicOnly);
			}
			else if (audioTyp == AudioTyp.MusicOnly)
			{
				PlayerPrefs.SetInt("AudioTyp", (int)AudioTyp.EffectsOnly);
			}
			else if (audioTyp == AudioTyp.EffectsOnly)
			{
				PlayerPrefs.SetInt("AudioTyp", (int)AudioTyp.Silence);
			}
			else if (audioTyp == AudioTyp.Silence)
			{
				PlayerPrefs.SetInt("AudioTyp", (int)AudioTyp.MusicAndEffects);
			}
		}
		// Restart is handled as a death, so it costs a life in classic mode. Returning skips
		// movement for this frame.
		if (Input.GetButtonDown("Restart") && !isIntro)
		{
			ReloadLevel(Vector3.zero);
			return;
		}
		if (Input.GetButtonDown("Pause"))
		{
			PauseGame();
			return;
		}
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		// With gravity flipped, the controller's own grounded flag is ignored and
		// IsTouchingGround's rays decide instead.
		if (useGroundedRaycast && isOnMovingPlattform)
		{
			isGrounded = isOnMovingPlattform;
		}
		else if (controller.isGrounded && !gravityUp || (gravityUp && IsTouchingGround()))
		{
			isGrounded = true;
		}
		else
		{
			isGrounded = false;
		}
		if (isGrounded)
		{
			// wasInAir is set only by a jump, so walking off a ledge and landing plays no land
			// sound.
			if (wasInAir)
			{
				wasInAir = false;
				PlayLandSound();
			}
			if (useTouchControls)
			{
				// Later matching touches override earlier ones, and right is tested after left, so
				// touching both arrows moves right.
				moveDirection = new Vector3(0f, 0f, 0f);
				foreach (Touch touch in Input.touches)
				{
					if (leftArrow.HitTest(touch.position))
					{
						moveDirection = new Vector3(-1, 0, 0);
					}
					if (rightArrow.HitTest(touch.position))
					{
						moveDirection = new Vector3(1, 0, 0);
					}
				}
			}
			else
			{
				moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0f, 0f);
			}
			// Worked example: an axis of 0.5 times 35 gives 17.5, and a walkway speed of 5 makes
			// it 22.5.
			moveDirection *= moveSpeed;
			moveDirection.x += movementDiff;
			if (PressJumpKey())
			{
				isOnMovingPlattform = false;
				wasInAir = true;
				PlayJumpSound();
				if (PlayerPrefs.GetInt("Jumped") != 1)
				{
					PlayerPrefs.SetInt("Jumped", 1);
					gameObject.SendMessage("SubmitAchievement", "J001");
				}
				Camera.main.SendMessage("ChangeColor");
				if (gravityUp)
				{
					// With gravity flipped the jump goes toward negative y. The jumppad bonus
					// counts for this one jump only.
					moveDirection.y = (jumpSpeed + jumpDiff) * -1;
				}
				else
				{
					moveDirection.y = jumpSpeed + jumpDiff;
				}
				jumpDiff = 0;
			}
		}
		else
		{
			// In the air the vertical speed carries over from the last frame and walkway speed is
			// not added; only x is replaced by input times airSpeed.
			if (useTouchControls)
			{
				moveDirection.x = 0;
				foreach (Touch touch in Input.touches)
				{
					if (leftArrow.HitTest(touch.position))
					{
						moveDirection.x = -1;
					}
					if (rightArrow.HitTest(touch.position))
					{
						moveDirection.x = 1;
					}
				}
			}
			else
			{
				moveDirection.x = Input.GetAxis("Horizontal");
			}
			moveDirection.x = moveDirection.x * airSpeed;
		}
		if (isIntro)
		{
			moveDirection.x = 0;
		}
		// finished is checked again further down and zeroes x, so this forced walk only takes
		// effect while spawning.
		if (finished || spawning)
		{
			if (walkAfterFinish)
			{
				moveDirection.x = moveSpeed;
			}
		}
		// lastPosition was taken just before the previous Move. If that move left y unchanged
		// while airborne, for example when blocked overhead, vertical speed is cleared so it stops
		// building up.
		if (lastPosition.y == transform.position.y && !isGrounded)
		{
			moveDirection.y = 0;
		}
		// At 60 frames per second and a gravity of 300, this adds about 5 to the vertical speed
		// per frame.
		if (gravityUp)
		{
			if (!death)
			{
				moveDirection.y += gravity * Time.deltaTime;
			}
		}
		else if (!death)
		{
			moveDirection.y -= gravity * Time.deltaTime;
		}
		// Flipped gravity rotates the body 180 degrees about y, so the left and right body poses
		// are swapped.
		if (!(moveDirection.x <= 0f))
		{
			if (gravityUp)
			{
				BodyMoveLeft();
			}
			else
			{
				BodyMoveRight();
			}
		}
		else if (!(moveDirection.x >= 0f))
		{
			if (gravityUp)
			{
				BodyMoveRight();
			}
			else
			{
				BodyMoveLeft();
			}
		}
		else
		{
			BodyStopMoving();
		}
		// A dead player always falls toward negative y, whatever the gravity direction, and loses
		// all horizontal motion.
		if (death)
		{
			transform.rotation = Quaternion.Euler(270f, 0f, 0f);
			moveDirection.x = (moveDirection.z = 0f);
			moveDirection.y -= gravity * Time.deltaTime;
		}
		if (moveDirection.x != 0)
		{
			moved = true;
		}
		else
		{
			moved = false;
		}
		// Only the speed toward gravity is clamped. With normal gravity, for example, -400 becomes
		// -300, while an upward jump speed is left alone.
		if (gravityUp)
		{
			if (!(moveDirection.y <= gravity))
			{
				moveDirection.y = gravity;
			}
		}
		else if (!(moveDirection.y >= gravity * -1))
		{
			moveDirection.y = gravity * -1;
		}
		if (finished)
		{
			moveDirection.x = 0;
			moveDirection.y = 0;
		}
		lastPosition = transform.position;
		// Move takes a displacement, so the velocity is scaled by the frame time.
		moveDirection *= speedDiff;
		movement = controller.Move(moveDirection * Time.deltaTime);
	}

	/// <summary>
	/// Plays at most one queued effect per frame and then empties the slot. DeathSound leaves
	/// StopSound behind instead, and because SetSoundEffect only accepts a request when the slot
	/// holds NoSound, no effect plays after a death. During the intro the queued value is kept, not
	/// dropped.
	/// </summary>
	public virtual void LateUpdate()
	{
		if (currentSound != SoundEffect.StopSound && !isIntro)
		{
			if (currentSound == SoundEffect.JumpSound)
			{
				audio.PlayOneShot(sounds.jumpSound, sounds.jumpSoundValue);
			}
			else if (currentSound == SoundEffect.LandSound)
			{
				audio.PlayOneShot(sounds.landSound, sounds.landSoundValue);
			}
			else if (currentSound == SoundEffect.DeathSound)
			{
				audio.PlayOneShot(sounds.deathSound, sounds.deathSoundValue);
				currentSound = SoundEffect.StopSound;
			}
			else if (currentSound == SoundEffect.FinishSound)
			{
				audio.PlayOneShot(sounds.finishSound, sounds.finishSoundValue);
			}
			if (currentSound != SoundEffect.StopSound)
			{
				currentSound = SoundEffect.NoSound;
			}
		}
	}

	/// <summary>
	/// With touch controls, a successful jump clears touchEnded, which the touch scan in Update
	/// uses to block repeats. Dead players never jump.
	/// </summary>
	public virtual bool PressJumpKey()
	{
		if (!death)
		{
			if (!useTouchControls)
			{
				if (Input.GetButtonDown("Jump"))
				{
					return true;
				}
			}
			else
			{
				foreach (Touch touch in Input.touches)
				{
					if (upArrow.HitTest(touch.position) && touchEnded)
					{
						touchEnded = false;
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Effects are queued only when the audio mode is neither Silence nor MusicOnly.
	/// </summary>
	public virtual void PlayJumpSound()
	{
		if (sounds.jumpSound && LoadAudioTyp() != (int)AudioTyp.Silence && LoadAudioTyp() != (int)AudioTyp.MusicOnly)
		{
			SetSoundEffect(SoundEffect.JumpSound);
		}
	}

	public virtual void PlayLandSound()
	{
		if (sounds.landSound && LoadAudioTyp() != (int)AudioTyp.Silence && LoadAudioTyp() != (int)AudioTyp.MusicOnly)
		{
			SetSoundEffect(SoundEffect.LandSound);
		}
	}

	public virtual void CheckForGameOver()
	{
	}

	/// <summary>
	/// death stays true until the scene reloads, so further hits are ignored. CountLivesDown may
	/// already have started the GameOver load; in that case the loading flag turns the reload
	/// request into a no-op. The z of -25 lasts because FixedUpdate stops pinning z while death is
	/// true.
	/// </summary>
	public virtual void ReloadLevel(Vector3 contact)
	{
		if (!finished && !death)
		{
			CountDeathsUp();
			CountLivesDown();
			if (sounds.deathSound && LoadAudioTyp() != (int)AudioTyp.Silence && LoadAudioTyp() != (int)AudioTyp.MusicOnly)
			{
				SetSoundEffect(SoundEffect.DeathSound);
			}
			moveDirection = Vector3.zero;
			death = true;
			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, -25f);
			StartCoroutine(LoadLevelWithFade(Application.loadedLevel));
		}
	}

	/// <summary>
	/// Fires every physics step while an enemy overlaps; the guard in ReloadLevel limits this to
	/// one death.
	/// </summary>
	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Enemy")
		{
			ReloadLevel(new Vector3((transform.position.x + other.gameObject.transform.position.x) / 2f, (transform.position.y + other.gameObject.transform.position.y) / 2f, 0f));
		}
	}

	/// <summary>
	/// Every tag test is independent, so one collider can match several branches. A dead player
	/// triggers nothing.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if (death)
		{
			return;
		}
		if (other.gameObject.tag == "Finish")
		{
			ShowFinishScreen(true);
		}
		if (other.gameObject.tag == "End")
		{
			SendFinishAchievement();
			finished = true;
		}
		if (other.gameObject.tag == "MovingPlattform" || other.gameObject.tag == "FallingPlattform")
		{
			isOnMovingPlattform = true;
		}
		if (other.gameObject.tag == "Key")
		{
			KeyScript keyScript = (KeyScript)other.gameObject.GetComponent("KeyScript");
			if (keyScript)
			{
				keyScript.OpenDoor();
			}
		}
		if (other.gameObject.tag == "OpenGround")
		{
			OpenGroundScript openGroundScript = (OpenGroundScript)other.gameObject.GetComponent("OpenGroundScript");
			if (openGroundScript)
			{
				openGroundScript.OpenGround();
			}
		}
		if (other.gameObject.tag == "FallingPlattform")
		{
			FalldownScript falldownScript = (FalldownScript)other.gameObject.GetComponent("FalldownScript");
			if (falldownScript)
			{
				falldownScript.StartFall();
			}
		}
		if (other.gameObject.tag == "Enemy")
		{
			ReloadLevel(new Vector3((transform.position.x + other.gameObject.transform.position.x) / 2f, (transform.position.y + other.gameObject.transform.position.y) / 2f, 0f));
		}
		if (other.gameObject.tag == "Enemy Bullet")
		{
			ReloadLevel(Vector3.zero);
			Destroy(other.gameObject);
		}
		if (other.gameObject.tag == "Gravity Up")
		{
			gravityUp = true;
			moveDirection.y *= gravityValueChange;
			// An x angle of 450 degrees equals 90. Together with the 180 degrees about y, this
			// turns the body upside down compared with the 270-degree normal pose.
			transform.rotation = Quaternion.Euler(450f, 180f, 0f);
		}
		if (other.gameObject.tag == "Gravity Down")
		{
			gravityUp = false;
			moveDirection.y *= gravityValueChange;
			transform.rotation = Quaternion.Euler(270f, 0f, 0f);
		}
		if (other.gameObject.tag == "Walkway")
		{
			Walkway walkway = (Walkway)other.gameObject.GetComponent("Walkway");
			if (walkway)
			{
				movementDiff = walkway.GetMoveSpeed();
			}
		}
		if (other.gameObject.tag == "Jumppad")
		{
			Jumppad jumppad = (Jumppad)other.gameObject.GetComponent("Jumppad");
			if (jumppad)
			{
				jumpDiff = jumppad.GetJumpSpeed();
			}
		}
		if (other.gameObject.tag == "SecretLevel")
		{
			StartCoroutine(LoadSecretLevel());
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Walkway")
		{
			movementDiff = 0;
		}
		if (other.gameObject.tag == "Jumppad")
		{
			jumpDiff = 0;
		}
		// Leaving the spawn trigger ends the spawn walk and closes the spawn door.
		if (other.gameObject.tag == "Respawn")
		{
			spawning = false;
			SpawnScript spawnScript = (SpawnScript)other.gameObject.GetComponent("SpawnScript");
			if (spawnScript)
			{
				spawnScript.CloseDoor();
			}
		}
		if (other.gameObject.tag == "SpeedUp")
		{
			speedDiff = 1f;
		}
		if (other.gameObject.tag == "SpeedDown")
		{
			speedDiff = 1f;
		}
		if (other.gameObject.tag == "MovingPlattform" || other.gameObject.tag == "FallingPlattform")
		{
			isOnMovingPlattform = false;
		}
	}

	/// <summary>
	/// Saves the level time before the scene changes. An empty object tagged Finished is created as
	/// a marker. The last level marks the game completed and clears the saved Level, and the secret
	/// level returns to scene 0. Any other level grants a life and loads the next build index.
	/// </summary>
	public virtual void ShowFinishScreen(bool setFinished)
	{
		finished = setFinished;
		GameObject finishedObject = new GameObject();
		finishedObject.tag = "Finished";
		SaveTime();
		if (sounds.finishSound && LoadAudioTyp() != (int)AudioTyp.Silence && LoadAudioTyp() != (int)AudioTyp.MusicOnly)
		{
			SetSoundEffect(SoundEffect.FinishSound);
		}
		if (lastLevel)
		{
			PlayerPrefs.SetInt("GameCompleted", 1);
			PlayerPrefs.DeleteKey("Level");
			StartCoroutine(LoadStatistics());
		}
		else if (Application.loadedLevelName == "SecretLevel")
		{
			StartCoroutine(LoadLevelWithFade(0));
		}
		else
		{
			CountLivesUp();
			StartCoroutine(LoadLevelWithFade(GetNextLevel()));
		}
	}

	public virtual void SendFinishAchievement()
	{
		// Mode 1 submits one finish achievement and any other mode submits the other.
		if (UseGamecenter())
		{
			if (GetMode() == 1)
			{
				gameObject.SendMessage("SubmitAchievement", "ER001");
			}
			else
			{
				gameObject.SendMessage("SubmitAchievement", "EN001");
			}
		}
	}

	public virtual int GetMode()
	{
		return PlayerPrefs.GetInt("Mode");
	}

	/// <summary>
	/// Keeps a best time per build index under keys such as BestTimeLevel3, with 0 meaning no
	/// record. For example, a stored 42.5 is replaced by a finish time of 38.1.
	/// </summary>
	public virtual void SaveTime()
	{
		float bestTime = 0f;
		string key = "BestTimeLevel" + Application.loadedLevel;
		if (PlayerPrefs.GetFloat(key) != 0f)
		{
			bestTime = PlayerPrefs.GetFloat(key);
		}
		if (bestTime > GetTime() || bestTime == 0f)
		{
			PlayerPrefs.SetFloat(key, GetTime());
		}
	}

	/// <summary>
	/// The level time is the time since the level scene loaded.
	/// </summary>
	public virtual float GetTime()
	{
		return Time.timeSinceLevelLoad;
	}

	/// <summary>
	/// The first request in a frame wins; later ones are dropped until LateUpdate empties the slot.
	/// </summary>
	public virtual void SetSoundEffect(SoundEffect aSound)
	{
		if (currentSound == SoundEffect.NoSound)
		{
			currentSound = aSound;
		}
	}

	/// <summary>
	/// Pausing leaves for scene 0, except that debug mode with touch controls finishes the level
	/// instead.
	/// </summary>
	public virtual void PauseGame()
	{
		if (isDebug && useTouchControls)
		{
			ShowFinishScreen(false);
		}
		else
		{
			StartCoroutine(LoadLevelWithFade(0));
		}
	}

	public virtual int GetNextLevel()
	{
		return Application.loadedLevel + 1;
	}

	/// <summary>
	/// loading is never cleared here, so after the first request this object ignores every later
	/// load request from any of the four loaders. The one-second wait gives the camera fade time to
	/// run.
	/// </summary>
	public virtual IEnumerator LoadLevelWithFade(int theLevel)
	{
		if (loading)
		{
			yield break;
		}
		loading = true;
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(1f);
		Application.LoadLevel(theLevel);
	}

	public virtual IEnumerator LoadGameOverScreen()
	{
		if (loading)
		{
			yield break;
		}
		loading = true;
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("GameOver");
	}

	public virtual IEnumerator LoadStatistics()
	{
		if (loading)
		{
			yield break;
		}
		loading = true;
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("Statistics");
	}

	public virtual IEnumerator LoadSecretLevel()
	{
		if (loading)
		{
			yield break;
		}
		loading = true;
		Camera.main.SendMessage("fadeOut");
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("SecretLevel");
	}

	/// <summary>
	/// Casts two 1.5-unit rays along local -z, starting one unit left and one unit right of centre.
	/// Hits on Enemy, Finish, Gravity Up, Gravity Down, Ignore or untagged colliders do not count
	/// as ground.
	/// </summary>
	public virtual bool IsTouchingGround()
	{
		Vector3 direction = transform.TransformDirection(new Vector3(0f, 0f, -1.5f));
		RaycastHit raycastHit = default(RaycastHit);
		bool result = false;
		Vector3 leftOrigin = transform.position;
		Vector3 rightOrigin = transform.position;
		leftOrigin.x -= 1f;
		rightOrigin.x += 1f;
		if (Physics.Raycast(leftOrigin, direction, out raycastHit, 1.5f) && raycastHit.collider.tag != "Enemy" && raycastHit.collider.tag != "Finish" && raycastHit.collider.tag != "Gravity Down" && raycastHit.collider.tag != "Gravity Up" && raycastHit.collider.tag != "Ignore" && raycastHit.collider.tag != "Untagged")
		{
			result = true;
		}
		if (Physics.Raycast(rightOrigin, direction, out raycastHit, 1.5f) && raycastHit.collider.tag != "Enemy" && raycastHit.collider.tag != "Finish" && raycastHit.collider.tag != "Gravity Down" && raycastHit.collider.tag != "Gravity Up" && raycastHit.collider.tag != "Ignore" && raycastHit.collider.tag != "Untagged")
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Same two rays cast along local +z, but here any collider counts.
	/// </summary>
	public virtual bool IsTouchingCeiling()
	{
		Vector3 direction = transform.TransformDirection(new Vector3(0f, 0f, 1.5f));
		RaycastHit raycastHit = default(RaycastHit);
		bool result = false;
		Vector3 leftOrigin = transform.position;
		Vector3 rightOrigin = transform.position;
		leftOrigin.x -= 1f;
		rightOrigin.x += 1f;
		if (Physics.Raycast(leftOrigin, direction, out raycastHit, 1.5f))
		{
			result = true;
		}
		if (Physics.Raycast(rightOrigin, direction, out raycastHit, 1.5f))
		{
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Casts 1.3 units along the local left; WallInFront casts the same length along the local
	/// right.
	/// </summary>
	public virtual bool WallBehind()
	{
		Vector3 direction = transform.TransformDirection(Vector3.right);
		RaycastHit raycastHit = default(RaycastHit);
		Debug.DrawRay(transform.position, -direction * 1.1f, Color.blue);
		return Physics.Raycast(transform.position, -direction, out raycastHit, 1.3f);
	}

	public virtual bool WallInFront()
	{
		Vector3 direction = transform.TransformDirection(Vector3.left);
		RaycastHit raycastHit = default(RaycastHit);
		Debug.DrawRay(transform.position, -direction * 1.1f, Color.green);
		return Physics.Raycast(transform.position, -direction, out raycastHit, 1.3f);
	}

	/// <summary>
	/// Keeps the player on the z = 0 plane. This is skipped after death so the z offset set by
	/// ReloadLevel stays.
	/// </summary>
	public virtual void FixedUpdate()
	{
		if (!death)
		{
			transform.position = new Vector3(transform.position.x, transform.position.y, 0f);
		}
	}

	/// <summary>
	/// Shifts both eyes 1.2 units left of their rest place. Walking speeds are 0.75 × 3 = 2.25 with
	/// a delay of 1/3. The body bob tweens keep the settings they were created with, so only later
	/// tweens such as the next eye blink use the new values.
	/// </summary>
	public virtual void BodyMoveLeft()
	{
		walking = true;
		bodyParts.leftEye.transform.localPosition = new Vector3(leftEyePosition.x - 1.2f, bodyParts.leftEye.transform.localPosition.y, bodyParts.leftEye.transform.localPosition.z);
		bodyParts.rightEye.transform.localPosition = new Vector3(rightEyePosition.x - 1.2f, bodyParts.rightEye.transform.localPosition.y, bodyParts.rightEye.transform.localPosition.z);
		bodyMoveSpeed = bodyAnimationSpeed * 3f;
		bodyDelay = bodyAnimationDelay / 3f;
		if (isGrounded)
		{
			MoveLegs();
		}
	}

	public virtual void BodyMoveRight()
	{
		walking = true;
		bodyParts.leftEye.transform.localPosition = leftEyePosition;
		bodyParts.rightEye.transform.localPosition = rightEyePosition;
		bodyMoveSpeed = bodyAnimationSpeed * 3f;
		bodyDelay = bodyAnimationDelay / 3f;
		if (isGrounded)
		{
			MoveLegs();
		}
	}

	public virtual void BodyStopMoving()
	{
		walking = false;
		bodyMoveSpeed = bodyAnimationSpeed;
		bodyDelay = bodyAnimationDelay;
		StopMoveLegs();
	}

	/// <summary>
	/// Starts endless ping-pong tweens that bob the body, eyes and arms by 0.1 on local z. The legs
	/// are animated separately.
	/// </summary>
	public virtual void BodyAnimation()
	{
		EyeBlink();
		float value = -0.1f;
		iTween.MoveBy(bodyParts.body, iTween.Hash("z", value, "easeType", iTween.EaseType.easeInOutSine, "loopType", "pingPong", "delay", bodyDelay, "speed", bodyMoveSpeed, "islocal", true));
		iTween.MoveBy(bodyParts.leftEye, iTween.Hash("z", value, "easeType", iTween.EaseType.easeInOutSine, "loopType", "pingPong", "delay", bodyDelay, "speed", bodyMoveSpeed, "islocal", true));
		iTween.MoveBy(bodyParts.rightEye, iTween.Hash("z", value, "easeType", iTween.EaseType.easeInOutSine, "loopType", "pingPong", "delay", bodyDelay, "speed", bodyMoveSpeed, "islocal", true));
		iTween.MoveBy(bodyParts.leftArm, iTween.Hash("z", value, "easeType", iTween.EaseType.easeInOutSine, "loopType", "pingPong", "delay", bodyDelay, "speed", bodyMoveSpeed, "islocal", true));
		iTween.MoveBy(bodyParts.rightArm, iTween.Hash("z", value, "easeType", iTween.EaseType.easeInOutSine, "loopType", "pingPong", "delay", bodyDelay, "speed", bodyMoveSpeed, "islocal", true));
	}

	/// <summary>
	/// After 3 s the eyes flatten to a z scale of 0.05. The left eye's completion calls
	/// EyeBlinkOpen, which restores eyeHeight after 0.5 s and calls EyeBlink again, so the blink
	/// cycle runs forever and is driven by the left eye alone.
	/// </summary>
	public virtual void EyeBlink()
	{
		iTween.ScaleTo(bodyParts.leftEye, iTween.Hash("z", 0.05f, "easeType", iTween.EaseType.easeInOutSine, "delay", 3, "speed", bodyMoveSpeed, "islocal", true, "oncomplete", "EyeBlinkOpen", "oncompletetarget", gameObject));
		iTween.ScaleTo(bodyParts.rightEye, iTween.Hash("z", 0.05f, "easeType", iTween.EaseType.easeInOutSine, "delay", 3, "speed", bodyMoveSpeed, "islocal", true));
	}

	public virtual void EyeBlinkOpen()
	{
		iTween.ScaleTo(bodyParts.leftEye, iTween.Hash("z", eyeHeight, "easeType", iTween.EaseType.easeInOutSine, "delay", 0.5f, "speed", bodyMoveSpeed, "islocal", true, "oncomplete", "EyeBlink", "oncompletetarget", gameObject));
		iTween.ScaleTo(bodyParts.rightEye, iTween.Hash("z", eyeHeight, "easeType", iTween.EaseType.easeInOutSine, "delay", 0.5f, "speed", bodyMoveSpeed, "islocal", true));
	}

	public virtual void MoveLegs()
	{
	}

	public virtual void JumpUpAnimation()
	{
		// Each call makes the body 0.01 deeper on z; ResetJumpAnimation restores the recorded
		// scale.
		bodyParts.body.transform.localScale = new Vector3(bodyParts.body.transform.localScale.x, bodyParts.body.transform.localScale.y, bodyParts.body.transform.localScale.z + 0.01f);
	}

	public virtual void ResetJumpAnimation()
	{
		bodyParts.body.transform.localScale = bodyScale;
	}

	/// <summary>
	/// Four steps at 0.1 s each give a 0.4 s stride: raise the right leg by 0.5, reset it, raise
	/// the left leg, reset it.
	/// </summary>
	public virtual void DoWalkAnimation()
	{
		if (!walking)
		{
			return;
		}
		if (legCounter == 0)
		{
			legCounter = 1;
			float z = bodyParts.rightLeg.transform.localPosition.z + 0.5f;
			bodyParts.rightLeg.transform.localPosition = new Vector3(bodyParts.rightLeg.transform.localPosition.x, bodyParts.rightLeg.transform.localPosition.y, z);
		}
		else if (legCounter == 1)
		{
			legCounter = 2;
			bodyParts.rightLeg.transform.localPosition = rightLegPosition;
		}
		else if (legCounter == 2)
		{
			legCounter = 3;
			float z = bodyParts.leftLeg.transform.localPosition.z + 0.5f;
			bodyParts.leftLeg.transform.localPosition = new Vector3(bodyParts.leftLeg.transform.localPosition.x, bodyParts.leftLeg.transform.localPosition.y, z);
		}
		else if (legCounter == 3)
		{
			legCounter = 0;
			bodyParts.leftLeg.transform.localPosition = leftLegPosition;
		}
	}

	/// <summary>
	/// Update calls this every frame while horizontal speed is zero, so the legs sit at rest and
	/// the next stride starts with the right leg.
	/// </summary>
	public virtual void StopMoveLegs()
	{
		legCounter = 0;
		bodyParts.leftLeg.transform.localPosition = leftLegPosition;
		bodyParts.rightLeg.transform.localPosition = rightLegPosition;
	}

	/// <summary>
	/// Depends only on finished and death: every 0.25 s a copy of walkTrack is placed at the left
	/// leg, 10 units further along local z.
	/// </summary>
	public virtual void FootSteps()
	{
		if (!finished && !death)
		{
			GameObject track = (GameObject)Instantiate(walkTrack, bodyParts.leftLeg.transform.position, transform.rotation);
			track.transform.localPosition = new Vector3(track.transform.localPosition.x, track.transform.localPosition.y, track.transform.localPosition.z + 10f);
		}
	}

	public virtual int LoadAudioTyp()
	{
		return PlayerPrefs.GetInt("AudioTyp");
	}

	public virtual bool UseGamecenter()
	{
		return PlayerPrefs.GetInt("DeviceUseGameCenter") == 1;
	}

	public virtual bool ShowTouchControls()
	{
		return PlayerPrefs.GetInt("UseTouchControls") == 1;
	}

	/// <summary>
	/// Increments both counters outside the secret level; achievements fire when the overall total
	/// reaches exactly 500 or 1000.
	/// </summary>
	public virtual void CountDeathsUp()
	{
		if (Application.loadedLevelName != "SecretLevel")
		{
			int deaths = PlayerPrefs.GetInt("Deaths");
			deaths++;
			PlayerPrefs.SetInt("Deaths", deaths);
			int deathsAll = PlayerPrefs.GetInt("DeathsAll");
			deathsAll++;
			if (deathsAll == 500)
			{
				gameObject.SendMessage("SubmitAchievement", "D500");
			}
			else if (deathsAll == 1000)
			{
				gameObject.SendMessage("SubmitAchievement", "D1000");
			}
			PlayerPrefs.SetInt("DeathsAll", deathsAll);
		}
	}

	public virtual bool IsClassicMode()
	{
		return PlayerPrefs.GetInt("Mode") == 1;
	}

	public virtual void CountLivesUp()
	{
		int lives = PlayerPrefs.GetInt("Lives");
		lives++;
		PlayerPrefs.SetInt("Lives", lives);
	}

	/// <summary>
	/// Lives are lost only in Mode 1 outside the secret level. Dropping from 1 to 0 erases every
	/// PlayerPrefs key, settings included, and loads the GameOver scene.
	/// </summary>
	public virtual void CountLivesDown()
	{
		if (Application.loadedLevelName != "SecretLevel" && IsClassicMode())
		{
			int lives = PlayerPrefs.GetInt("Lives");
			lives--;
			if (lives == 0)
			{
				PlayerPrefs.DeleteAll();
				StartCoroutine(LoadGameOverScreen());
			}
			else
			{
				PlayerPrefs.SetInt("Lives", lives);
			}
		}
	}

	public virtual void Respawn()
	{
		ReloadLevel(Vector3.zero);
	}

	/// <summary>
	/// Sets spawning, which lets walkAfterFinish drive the player forward until the spawn trigger
	/// is left or StopWalking runs.
	/// </summary>
	public virtual void StartWalking()
	{
		spawning = true;
	}

	public virtual void StopWalking()
	{
		spawning = false;
	}

	/// <summary>
	/// Reuses the intro flag, so horizontal input, restart and queued sounds stay blocked for the
	/// rest of the scene.
	/// </summary>
	public virtual void DisableInput()
	{
		isIntro = true;
	}
}
