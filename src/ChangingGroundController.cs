/*
 * Repeatedly cycles two groups of ChangingGround objects. Each cycle shows both groups, waits
 * delay seconds, then hides one group, alternating between them. Update starts a cycle only while
 * canDoNext is true, and the hide coroutine sets it back after hiddenTime, so cycles never
 * overlap. firstHidden records which group hides next; with startFirst off, the second group hides
 * first. Every show and hide asks an object tagged AudioController to play clip changeAudioIndex.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ChangingGroundController : MonoBehaviour {

	public bool startFirst = true;
	public ChangingGround[] first;
	public ChangingGround[] second;

	public float delay;
	public float activeTime = 2;
	public float hiddenTime = 3;
	public int changeAudioIndex = 2;

	private bool firstHidden = false;
	
	private bool canDoNext = true;

	public virtual void Start () {
		if(!startFirst)
			firstHidden = true;
	}
	
	public virtual void Update () {
		if(canDoNext){
			// This is cleared before the coroutine starts, so later frames cannot begin a second
			// cycle until a hide coroutine finishes.
			canDoNext = false;
			StartCoroutine_Auto(Next());
		}
	}
	public virtual IEnumerator Next () {
		ShowAllStages();
		// One cycle lasts delay plus hiddenTime; with delay 1 and hiddenTime 3, a group reappears
		// every 4 seconds.
		yield return new WaitForSeconds(delay);
		if(firstHidden){
			StartCoroutine_Auto(HideSecondStages());	
		}else{
			StartCoroutine_Auto(HideFirstStages());	
		}
	}

	public virtual void ShowAllStages () {
		PlayChangeSound();
		foreach(ChangingGround fundament in first){
			fundament.ShowStage();
		}
		foreach(ChangingGround fundament in second){
			fundament.ShowStage();
		}
	}

	public virtual IEnumerator ShowFirstStages () {
		PlayChangeSound();
		foreach(ChangingGround fundament in first){
			fundament.ShowStage();
		}
		yield return new WaitForSeconds(activeTime);
		canDoNext = true;
	}

	public virtual IEnumerator ShowSecondStages () {
		PlayChangeSound();
		foreach(ChangingGround fundament in second){
			fundament.ShowStage();
		}
		yield return new WaitForSeconds(activeTime);
		canDoNext = true;
	}

	public virtual IEnumerator HideFirstStages () {
		PlayChangeSound();
		foreach(ChangingGround fundament in first){
			fundament.HideStage();
		}
		firstHidden = true;
		yield return new WaitForSeconds(hiddenTime);
		canDoNext = true;
	}
	
	public virtual IEnumerator HideSecondStages () {
		PlayChangeSound();
		foreach(ChangingGround fundament in second){
			fundament.HideStage();
		}
		firstHidden = false;
		yield return new WaitForSeconds(hiddenTime);
		canDoNext = true;
	}

	public virtual void PlayChangeSound () {
		// The lookup runs on every call, and when no tagged object exists the sound is skipped.
		var audioController = GameObject.FindGameObjectWithTag("AudioController");
		if(audioController)
			audioController.SendMessage("PlayAudioClip",changeAudioIndex);
	}
	public virtual void Main() {}
}
