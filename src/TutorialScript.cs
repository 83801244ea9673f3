/*
 * Keeps this object level with the Player on x until lifeTime seconds pass, then slides it 1000
 * units along x.
 */
using UnityEngine;

[System.Serializable]
public class TutorialScript : MonoBehaviour {
	
	public float lifeTime = 10.0f;
	private GameObject target;
	private float usedTime;
		
	
	public virtual void Start () {
		// The Player is found once at start, and Update reads its position every frame.
		target = GameObject.FindGameObjectWithTag("Player");
	}
	
	public virtual void Update () {
		usedTime += Time.deltaTime;
		
		if(usedTime > lifeTime)
		{
			iTween.MoveBy(gameObject, iTween.Hash("x", 1000, "easeType", iTween.EaseType.linear,"time", 2));
		}
		else
		{
			var position = transform.position;
			position.x = target.transform.position.x;
			transform.position = position;
		}
	}
}
