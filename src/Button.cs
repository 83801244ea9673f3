/*
 * Runs menu buttons for a Unity game, plus two helpers for the camera background colour. In Start,
 * Button reads its role from inspector flags and saved PlayerPrefs values, optionally plays an
 * intro tween, and after that highlights on hover with tweens built from its ButtonAnimation
 * settings. A press goes through CustomOnMouseDown, which checks for a popup and for a shared
 * pressed-marker object. It then dispatches on the first matching flag to scene loads, save
 * resets, platform score screens or a URL. Scene loads play a sound, fade the main camera and wait
 * one second. BackgroundChange swaps the camera colour on request, and BackgroundColorLogger
 * writes the current colour to a text file in debug builds.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class BackgroundChange : MonoBehaviour
{
    public BackgroundChange()
    {
        use = true;
    }

    public virtual void Start()
    {
        currentColor = camera.backgroundColor;
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so the index falls in 0..Length-1.
    /// The array must be non-empty, because ChangeColor calls this before any other check.
    /// </summary>
    public virtual Color GetRandomColor()
    {
        int index = UnityEngine.Random.Range(0, colors.Length);
        return colors[index];
    }

    public virtual void ChangeColor()
    {
        // With use cleared, ChangeColor does nothing, which lets a scene keep a fixed background
        // without removing the component.
        if (!use)
            return;
        var random = GetRandomColor();
        // This keeps drawing until the colour differs from the current background, so every change
        // is visible; when no colour differs, the background stays.
        if (System.Array.TrueForAll(colors, c => c == camera.backgroundColor))
            return;
        for (; random == camera.backgroundColor; random = GetRandomColor()) { }
        camera.backgroundColor = random;
        currentColor = camera.backgroundColor;
    }

    public bool use;

    public Color[] colors;

    private Color currentColor;
}

[Serializable]
public class BackgroundColorLogger : MonoBehaviour
{
    public virtual void Start()
    {
        cam = Camera.main;
    }

    public virtual void Update()
    {
        // Each channel is scaled from Unity's 0..1 range to 0..255 without rounding, so r = 0.5 is
        // written as 127.5. The file name uses a 12-hour "hh:mm:ss" clock.
        if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.Q))
            System.IO.File.WriteAllText((RuntimeServices.op_Addition(RuntimeServices.op_Addition("/Users/jdoe/Desktop/Colors/", DateTime.Now.ToString("hh:mm:ss")), ".txt")), (RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Color: ", (cam.backgroundColor.r * 255)), " - "), (cam.backgroundColor.g * 255)), " - "), (cam.backgroundColor.b * 255))));
    }

    private Camera cam;
}

[Serializable]
public class ButtonAnimation
{
    public ButtonAnimation()
    {
        moveDirection = "x";
        movePositive = true;
        moveValue = 10f;
        moveSpeed = 5;
        moveTime = 0.25f;
    }

    /// <summary>
    /// Used directly as the iTween hash key for the MoveBy amount, so it must be an axis key that
    /// iTween reads, such as "x", "y" or "z".
    /// </summary>
    public string moveDirection;

    public bool movePositive;

    public float moveValue;

    public bool useSpeed;

    public float moveSpeed;

    public float moveTime;
}

[Serializable]
public class Button : MonoBehaviour
{
    public Button()
    {
        createNewButtonObject = true;
    }

    public virtual void Start()
    {
        // Cached once here, so changing "UseTouchInput" later has no effect on this button until
        // the scene reloads. On touch input the popup check in CustomOnMouseDown is switched off.
        mobile = IsMobile();
        if (mobile)
            checkForPopupWindow = false;
        startPosition = gameObject.transform.position;
        TextMesh textMesh;
        // For the intro, the button jumps to the world origin and, unless it is a title, becomes
        // fully transparent. The tween at 145 then brings it back.
        if (StartAnimationEnabled())
        {
            startPosition = gameObject.transform.position;
            gameObject.transform.position = Vector3.zero;
            if (!isTitle)
            {
                var color = gameObject.renderer.material.color;
                color.a = 0;
                gameObject.renderer.material.color = color;
            }
        }
        else
        {
            StartAnimationCompleted();
        }
        // The GameObject must carry a TextMesh. Every label rewrite below depends on it.
        textMesh = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
        startFontSize = textMesh.fontSize;
        if (showLevelInName && IsSavedGame())
        {
            // The saved "Level" is shown minus 2, so a fresh save at Level 3 reads "(LVL 1)".
            // Level 53 gives 51 and shows " ( The End )" instead.
            if ((PlayerPrefs.GetInt("Level") - 2) == 51)
            {
                textMesh.text = RuntimeServices.op_Addition(textMesh.text, " ( The End )");
            }
            else
            {
                textMesh.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(textMesh.text, " (LVL "), (PlayerPrefs.GetInt("Level") - 2)), ")");
            }
        }
        else
        {
            if (showLevelInName)
            {
                // A level-display button with no save is removed. Destroy takes effect at the end
                // of the frame, so the rest of Start still runs on this object.
                Destroy(gameObject);
            }
        }
        if (isDeleteWarning && !IsSavedGame())
        {
            textMesh.text = string.Empty;
        }
        if (StartAnimationEnabled())
        {
            // Waits 1 second, then slides back to startPosition over 1 second. Only then does
            // StartAnimationCompleted unlock hover and clicks.
            iTween.MoveTo(gameObject, iTween.Hash(new object[]
                {
                    "position",
                    startPosition,
                    "easeType",
                    iTween.EaseType.linear,
                    "delay",
                    1,
                    "time",
                    1,
                    "oncomplete",
                    "StartAnimationCompleted",
                    "oncompletetarget",
                    gameObject
                }));
            if (!isTitle)
            {
                iTween.ColorTo(gameObject, iTween.Hash(new object[]
                        {
                            "a",
                            1,
                            "easeType",
                            iTween.EaseType.linear,
                            "delay",
                            1,
                            "time",
                            1
                        }));
            }
        }
        else
        {
            StartAnimationCompleted();
        }
        if (ShowGUIControls())
        {
            // With touch controls on, the quit button becomes a controls button. Pressing it then
            // opens the Controls scene instead of quitting (see 316).
            if (isQuitButton)
            {
                if (Application.systemLanguage.ToString() == "German")
                    textMesh.text = "Steuerung";
                else
                    textMesh.text = "Controls";
            }
        }
        // The label starts as "Normal" only when the game was not entered from the menu and Mode
        // is 1, as the retro board is shown then. Otherwise it reads "Retro".
        if (changeLeaderboard)
        {
            if (!LoadFromMenu() && GetMode() == 1)
                textMesh.text = "Normal";
            else
                textMesh.text = "Retro";
        }
        if (showGameName)
            textMesh.text = PlayerPrefs.GetString("GameName");
    }

    /// <summary>
    /// The intro plays only when the flag is set and at most one object tagged "Scene Opener"
    /// exists. With two such objects found, the button is usable at once.
    /// </summary>
    public virtual bool StartAnimationEnabled()
    {
        return buttonAnimationEnabled && GetSceneOpenerCount() <= 1;
    }

    public virtual int GetSceneOpenerCount()
    {
        return Extensions.get_length(GameObject.FindGameObjectsWithTag("Scene Opener"));
    }

    public virtual void StartAnimationCompleted()
    {
        startAnimationCompleted = true;
    }

    public virtual void Update()
    {
        // On touch input the highlight is cleared once no finger remains on the screen.
        // OnMouseExit is the only place that resets mouseActive.
        if (mobile)
        {
            if (mouseActive)
            {
                if (Input.touchCount == 0)
                {
                    OnMouseExit();
                }
            }
        }
    }

    public virtual int GetMode()
    {
        return PlayerPrefs.GetInt("Mode");
    }

    public virtual bool LoadFromMenu()
    {
        return (PlayerPrefs.GetInt("FromMenu") == 1);
    }

    /// <summary>
    /// Always false on touch input, so the mouse-hover guard in OnMouseEnter applies only on
    /// desktop.
    /// </summary>
    public virtual bool ControllerActive()
    {
        if (!mobile)
        {
            return PlayerPrefs.GetInt("ControllerActive") == 1;
        }
        return false;
    }

    public virtual void OnMouseEnter()
    {
        // While a controller is active on desktop, mouse hover is ignored entirely. mouseActive is
        // set even before the intro ends, but the highlight tween waits for it.
        if (!mobile)
            if (ControllerActive())
                return;
        mouseActive = true;
        if (!startAnimationCompleted)
            return;
        ButtonAnimationActive();
    }

    public virtual void OnMouseExit()
    {
        mouseActive = false;
        if (!startAnimationCompleted)
            return;
        ButtonAnimationInactive();
    }

    public virtual void OnMouseDown()
    {
        // On touch input this handler does nothing, and so does SelectButton, which calls it. The
        // actions run only when CustomOnMouseDown is called directly.
        if (mobile)
            return;
        CustomOnMouseDown();
    }

    public virtual void CustomOnMouseDown()
    {
        if (checkForPopupWindow)
        {
            if (GetPopupObject())
                return;
        }
        // A GameObject tagged "ButtonPressed" acts as a shared lock. CreateButtonObject makes it,
        // and after that every button ignores presses until the marker is destroyed or the scene
        // changes.
        if (!startAnimationCompleted || CheckIfButtonPressed())
            return;
        // The flags are tested in order and the first match wins. For example, a leaderboard
        // button with neither Game Center nor Google Play enabled falls through the later tests
        // and, with no other flag set, loads nextLevel.
        StartCoroutine_Auto(ExecuteSelectAnimation());
        CreateButtonObject();
        if (newGameButton)
        {
            // With Google Play in use and no sign-in recorded, the sign-in scene opens. Otherwise
            // scene 2 loads.
            if (UseGooglePlayGames() && PlayerPrefs.GetInt("GooglePlayGamesSignedIn") != 1)
                AskForSignIn();
            else
                StartCoroutine_Auto(LoadLevel(2));
        }
        else if (loadGameButton)
        {
            LoadGame();
        }
        else if (overrideGameButton)
        {
            DeleteGame();
        }
        else if (createNewClassicGameButton)
        {
            CreateNewClassicGame();
        }
        else if (createNewNormalGameButton)
        {
            CreateNewNormalGame();
        }
        else if (restartGameButton)
        {
            CreateNewClassicGame();
        }
        else if (isQuitButton)
        {
            if (ShowGUIControls())
                StartCoroutine_Auto(LoadControlSettings());
            else
                StartCoroutine_Auto(QuitApplication());
        }
        else if (isControlsResetButton)
        {
            ResetControls();
        }
        else if (leaderboardButton && UseGamecenter())
        {
            OpenGamecenter();
        }
        else if (leaderboardButton && UseGooglePlayGames())
        {
            OpenGooglePlayGames();
        }
        else if (achievementButton && UseGamecenter())
        {
            OpenGamecenterAchievements();
        }
        else if (achievementButton && UseGooglePlayGames())
        {
            OpenGooglePlayGamesAchievements();
        }
        else if (loadSceneByName)
        {
            StartCoroutine_Auto(LoadLevelByName(nextSceneName));
        }
        else if (changeLeaderboard)
        {
            ChangeLeaderboard();
        }
        else if (openURL)
        {
            OpenURL();
        }
        else if (useGoogleGames)
        {
            // Both sign-in choices store 1 under "GooglePlayGamesSignedIn", so the new-game path
            // at 289 skips the sign-in scene afterwards.
            PlayerPrefs.SetInt("GooglePlayGamesSignedIn", 1);
            CustomSignIn();
            StartCoroutine_Auto(LoadLevel(2));
        }
        else if (didNotUseGoogleGames)
        {
            PlayerPrefs.SetInt("GooglePlayGamesSignedIn", 1);
            StartCoroutine_Auto(LoadLevel(2));
        }
        else
        {
            StartCoroutine_Auto(LoadLevel(nextLevel));
        }
    }

    /// <summary>
    /// Toggles the label between the two board names and fetches scores. getScores(true) runs when
    /// the label turns to "Normal", which matches the label Start gives in retro Mode 1. Any other
    /// label text leaves both unchanged.
    /// </summary>
    public virtual void ChangeLeaderboard()
    {
        var textMesh = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
        if (textMesh.text == "Retro")
        {
            textMesh.text = "Normal";
            StartCoroutine_Auto(leaderboardController.getScores(true));
        }
        else if (textMesh.text == "Normal")
        {
            textMesh.text = "Retro";
            StartCoroutine_Auto(leaderboardController.getScores(false));
        }
    }

    public virtual void CreateButtonObject()
    {
        var textMesh = (TextMesh)gameObject.GetComponent(typeof(TextMesh));
        // Buttons labelled "Gamecenter" or "Reset", or with createNewButtonObject cleared, create
        // no lock and stay pressable repeatedly.
        if (textMesh.text == "Gamecenter" || textMesh.text == "Reset" || !createNewButtonObject)
            return;
        // A plain new GameObject is not kept across scene loads, so the lock ends with the scene.
        var buttonObject = new GameObject();
        buttonObject.tag = "ButtonPressed";
    }

    public virtual void DestroyButtonObject()
    {
        Destroy(CheckIfButtonPressed());
    }

    public virtual GameObject CheckIfButtonPressed()
    {
        return GameObject.FindGameObjectWithTag("ButtonPressed");
    }

    /// <summary>
    /// Moves each on-screen arrow back to the default position stored under its "...Def" keys, and
    /// has its GUIScript save that position. All three tagged arrow objects must exist in the
    /// scene.
    /// </summary>
    public virtual void ResetControls()
    {
        GUITexture leftArrow = GameObject.FindWithTag("ArrowLeft").guiTexture;
        GUITexture rightArrow = GameObject.FindWithTag("ArrowRight").guiTexture;
        GUITexture upArrow = GameObject.FindWithTag("ArrowUp").guiTexture;
        if (leftArrow)
        {
            leftArrow.gameObject.transform.position = new Vector3(PlayerPrefs.GetFloat("ArrowLeftXDef"), PlayerPrefs.GetFloat("ArrowLeftYDef"), PlayerPrefs.GetFloat("ArrowLeftZDef"));
            var leftScript = (GUIScript)leftArrow.gameObject.GetComponent("GUIScript");
            if (leftScript)
                leftScript.SavePosition();
        }
        if (rightArrow)
        {
            rightArrow.gameObject.transform.position = new Vector3(PlayerPrefs.GetFloat("ArrowRightXDef"), PlayerPrefs.GetFloat("ArrowRightYDef"), PlayerPrefs.GetFloat("ArrowRightZDef"));
            var rightScript = (GUIScript)rightArrow.gameObject.GetComponent("GUIScript");
            if (rightScript)
                rightScript.SavePosition();
        }
        if (upArrow)
        {
            upArrow.gameObject.transform.position = new Vector3(PlayerPrefs.GetFloat("ArrowUpXDef"), PlayerPrefs.GetFloat("ArrowUpYDef"), PlayerPrefs.GetFloat("ArrowUpZDef"));
            var upScript = (GUIScript)upArrow.gameObject.GetComponent("GUIScript");
            if (upScript)
                upScript.SavePosition();
        }
    }

    public virtual System.Collections.IEnumerator LoadControlSettings()
    {
        // The click sound plays only when the audio setting is neither Silence nor MusicOnly.
        if (LoadAudioTyp() != (int)AudioTyp.Silence && LoadAudioTyp() != (int)AudioTyp.MusicOnly)
            audio.PlayOneShot(buttonSound);
        Camera.main.SendMessage("fadeOut");
        // The one-second wait lets the camera fade finish before the scene switch.
        yield return new WaitForSeconds(1);
        Application.LoadLevel("Controls");
    }

    /// <summary>
    /// Gives keyboard and mouse presses the same brief nudge as a hover, then returns the button
    /// after half a second.
    /// </summary>
    public virtual System.Collections.IEnumerator ExecuteSelectAnimation()
    {
        ButtonAnimationActive();
        yield return new WaitForSeconds(0.5f);
        ButtonAnimationInactive();
    }

    public virtual void OpenGamecenter()
    {
        PlaySound();
        GameCenterSingleton.Instance.ShowLeaderboardUI();
    }

    public virtual void OpenGooglePlayGames()
    {
        var googleGamesManager = GameObject.FindGameObjectWithTag("GoogleGamesManager");
        PlaySound();
        if (googleGamesManager)
            googleGamesManager.SendMessage("StartGooglePlayGames");
    }

    public virtual void OpenGamecenterAchievements()
    {
        PlaySound();
        GameCenterSingleton.Instance.ShowAchievementUI();
    }

    public virtual void OpenGooglePlayGamesAchievements()
    {
        var googleGamesManager = GameObject.FindGameObjectWithTag("GoogleGamesManager");
        PlaySound();
        if (googleGamesManager)
            googleGamesManager.SendMessage("StartGooglePlayGamesAchievements");
    }

    public virtual void AskForSignIn()
    {
        StartCoroutine_Auto(LoadLevelByName("GoogleGamesSignIn"));
    }

    public virtual void CustomSignIn()
    {
        if (UseGooglePlayGames())
        {
            var googleGamesManager = GameObject.FindGameObjectWithTag("GoogleGamesManager");
            if (googleGamesManager)
                googleGamesManager.SendMessage("CustomSignIn");
        }
    }

    public virtual void OpenURL()
    {
        Application.OpenURL(urlString);
    }

    public virtual System.Collections.IEnumerator QuitApplication()
    {
        Camera.main.SendMessage("fadeOut");
        yield return new WaitForSeconds(1);
        Application.Quit();
    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install counts as having no saved
    /// game.
    /// </summary>
    public virtual bool IsSavedGame()
    {
        return (PlayerPrefs.GetInt("Level") != 0);
    }

    public virtual void LoadGame()
    {
        if (IsSavedGame())
			StartCoroutine_Auto(LoadLevel(PlayerPrefs.GetInt("Level")));
        else
			CreateNewClassicGame();
    }

    public virtual void DeleteGame()
    {
        // The save is reset to a new normal game, as CreateNewNormalGame does, but scene 2 is the
        // only one loaded.
        SaveInitPrefs();
        PlayerPrefs.SetInt("Mode", 2);
        StartCoroutine_Auto(LoadLevel(2));
    }

    public virtual void CreateNewClassicGame()
    {
        SaveInitPrefs();
        PlayerPrefs.SetInt("Mode", 1);
        StartCoroutine_Auto(LoadLevel(3));
    }

    public virtual void CreateNewNormalGame()
    {
        SaveInitPrefs();
        PlayerPrefs.SetInt("Mode", 2);
        StartCoroutine_Auto(LoadLevel(3));
    }

    /// <summary>
    /// Resets run state for a new game. Level 3 matches the scene index that the new-game methods
    /// load.
    /// </summary>
    public virtual void SaveInitPrefs()
    {
        PlayerPrefs.SetFloat("Time", 0);
        PlayerPrefs.SetInt("Level", 3);
        PlayerPrefs.SetInt("Deaths", 0);
        PlayerPrefs.SetInt("Lives", 10);
    }

    public virtual System.Collections.IEnumerator LoadLevel(int theLevel)
    {
        PlaySound();
        Camera.main.SendMessage("fadeOut");
        yield return new WaitForSeconds(1);
        Application.LoadLevel(theLevel);
    }

    public virtual System.Collections.IEnumerator LoadLevelByName(string theLevel)
    {
        // When the game was entered from the menu, a request for "Statistics" goes to "MainMenu"
        // instead.
        if (theLevel == "Statistics" && PlayerPrefs.GetInt("FromMenu") == 1)
            theLevel = "MainMenu";
        PlaySound();
        Camera.main.SendMessage("fadeOut");
        yield return new WaitForSeconds(1);
        Application.LoadLevel(theLevel);
    }

    public virtual void PlaySound()
    {
        if (LoadAudioTyp() != (int)AudioTyp.Silence && LoadAudioTyp() != (int)AudioTyp.MusicOnly)
            audio.PlayOneShot(buttonSound);
    }

    public virtual int LoadAudioTyp()
    {
        return PlayerPrefs.GetInt("AudioTyp");
    }

    public virtual GameObject GetPopupObject()
    {
        return GameObject.FindGameObjectWithTag("PopupWindow");
    }

    public virtual bool IsStartAnimationCompleted()
    {
        return startAnimationCompleted;
    }

    public virtual bool IsMobile()
    {
        return (PlayerPrefs.GetInt("UseTouchInput") == 1);
    }

    public virtual bool ShowGUIControls()
    {
        return (PlayerPrefs.GetInt("UseTouchControls") == 1);
    }

    public virtual bool UseGamecenter()
    {
        return (PlayerPrefs.GetInt("DeviceUseGameCenter") == 1);
    }

    public virtual bool UseGooglePlayGames()
    {
        return (PlayerPrefs.GetInt("DeviceUseGooglePlayGames") == 1);
    }

    /// <summary>
    /// Returns false before the intro ends, so callers can tell whether the highlight was applied.
    /// DisableHighlight skips this check.
    /// </summary>
    public virtual bool SetActive()
    {
        if (!startAnimationCompleted)
            return false;
        ButtonAnimationActive();
        return true;
    }

    public virtual bool SetInactive()
    {
        if (!startAnimationCompleted)
            return false;
        ButtonAnimationInactive();
        return true;
    }

    public virtual bool DisableHighlight()
    {
        ButtonAnimationInactive();
        return true;
    }

    public virtual void SelectButton()
    {
        OnMouseDown();
    }

    public virtual bool IsSelected()
    {
        return mouseActive;
    }

    public virtual void ButtonAnimationActive()
    {
        // MoveBy is relative, so repeated activations add their offsets. ButtonAnimationInactive
        // moves back to the absolute startPosition, which undoes any stacking.
        if (!buttonAnimation.movePositive)
        {
            if (buttonAnimation.useSpeed)
                iTween.MoveBy(gameObject, iTween.Hash(new object[] { buttonAnimation.moveDirection, -buttonAnimation.moveValue, "easetype", iTween.EaseType.linear, "speed", buttonAnimation.moveSpeed }));
            else
                iTween.MoveBy(gameObject, iTween.Hash(new object[] { buttonAnimation.moveDirection, -buttonAnimation.moveValue, "easetype", iTween.EaseType.linear, "time", buttonAnimation.moveTime }));
        }
        else if (buttonAnimation.useSpeed)
            iTween.MoveBy(gameObject, iTween.Hash(new object[] { buttonAnimation.moveDirection, buttonAnimation.moveValue, "easetype", iTween.EaseType.linear, "speed", buttonAnimation.moveSpeed }));
        else
            iTween.MoveBy(gameObject, iTween.Hash(new object[] { buttonAnimation.moveDirection, buttonAnimation.moveValue, "easetype", iTween.EaseType.linear, "time", buttonAnimation.moveTime }));
    }

    /// <summary>
    /// Returns to the position recorded in Start, using the same speed or time mode as the
    /// highlight.
    /// </summary>
    public virtual void ButtonAnimationInactive()
    {
        if (buttonAnimation.useSpeed)
            iTween.MoveTo(gameObject, iTween.Hash(new object[] { "position", startPosition, "easetype", iTween.EaseType.linear, "speed", buttonAnimation.moveSpeed }));
        else
            iTween.MoveTo(gameObject, iTween.Hash(new object[] { "position", startPosition, "easetype", iTween.EaseType.linear, "time", buttonAnimation.moveTime }));
    }

    /// <summary>
    /// Build index of the scene loaded when no flag in CustomOnMouseDown matches.
    /// </summary>
    public int nextLevel;

    public bool newGameButton;

    public bool loadGameButton;

    public bool overrideGameButton;

    public bool createNewClassicGameButton;

    public bool createNewNormalGameButton;

    public bool restartGameButton;

    public bool isDeleteWarning;

    public bool showLevelInName;

    public AudioClip buttonSound;

    public bool buttonAnimationEnabled;

    public bool isTitle;

    public bool showGameName;

    public bool isQuitButton;

    public bool isControlsResetButton;

    public bool leaderboardButton;

    public bool achievementButton;

    public bool loadSceneByName;

    public string nextSceneName;

    public bool checkForPopupWindow;

    public bool changeLeaderboard;

    public HSController leaderboardController;

    /// <summary>
    /// Defaults to true. Clearing it lets this button be pressed without locking the others.
    /// </summary>
    public bool createNewButtonObject;

    public bool openURL;

    public string urlString;

    public ButtonAnimation buttonAnimation;

    public bool useGoogleGames;

    public bool didNotUseGoogleGames;

    /// <summary>
    /// The resting position that intro and un-highlight tweens move back to. It is recorded before
    /// the intro moves the button to the origin.
    /// </summary>
    private Vector3 startPosition;

    /// <summary>
    /// Set only by StartAnimationCompleted. Hover, clicks and SetActive/SetInactive wait for it.
    /// </summary>
    private bool startAnimationCompleted;

    private float startFontSize;

    /// <summary>
    /// True while the pointer or a touch is over the button. IsSelected reports it.
    /// </summary>
    private bool mouseActive;

    private bool mobile;
}
