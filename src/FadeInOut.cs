/*
 * Draws a full-screen texture whose alpha moves toward 0 to fade in or toward 1 to fade out on
 * each OnGUI call. Start begins fully covered and fades in. Other scripts send fadeOut by message
 * before loading a scene. The first scene fades in at a fixed, slower rate.
 */
using UnityEngine;

[System.Serializable]
public class FadeInOut : MonoBehaviour {
	
	public Texture2D fadeOutTexture;	// texture to fade
	public float fadeSpeed 	= 0.5f;		// speed
	public float firstFadeSpeed	= 0.5f;	// speed
	private float alpha 	= 1f;
	private int fadeDir = -1;			// fade direction
	public int drawDepth = -1000; 		// depth
	public bool isFirstScene;			// first scene
																
	public virtual void OnGUI ()
	{
		// Fading out uses fadeSpeed, and fading in uses firstFadeSpeed, or 0.25 per second in the
		// first scene; at 0.5, a full fade takes two seconds.
		if(fadeDir > 0) alpha += fadeDir * fadeSpeed * Time.deltaTime;	
		else if(IsFirstStart()) alpha += fadeDir * 0.25f * Time.deltaTime; // slow down first fade
		else alpha += fadeDir * firstFadeSpeed * Time.deltaTime;
		// Clamping keeps alpha within 0 to 1 while the direction stays set.
		alpha = Mathf.Clamp01(alpha);	
		
		Color t1 = GUI.color; 
		t1.a = alpha;		
		GUI.color = t1;		
		GUI.depth = drawDepth;									// order in drawhierarchy
		GUI.DrawTexture (new Rect (0,0,Screen.width,Screen.height),fadeOutTexture);
	}														
	
	public virtual void fadeIn () {
		fadeDir = -1;
	}
	
	public virtual void fadeOut(){
		fadeDir = 1;
	}
	
	public virtual void Start () {
		alpha = 1;
		fadeIn();
	}
	
	public virtual bool IsFirstStart ()
	{
		// Counts as a first start only when this scene is flagged as first and at most one Scene
		// Opener exists.
		return (GetSceneOpenerCount() <= 1 && isFirstScene);
	}
	
	public virtual int GetSceneOpenerCount ()
	{
		return GameObject.FindGameObjectsWithTag("Scene Opener").Length;
	}
}
