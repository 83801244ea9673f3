/*
 * Moves an object along waypoints by chaining iTween MoveTo calls. Each tween's oncomplete calls
 * ObjectMoved, which starts the next leg, and GetNextPosition advances a wrapping index. Start may
 * draw the path once, places the object, waits startDelay and then begins the chain. oneway and
 * onewayNew can end the chain at a set index.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MovingEnemy : MonoBehaviour {
	
	public bool oneway;
	public bool isLocal;
	public bool onewayNew;
	public int stopAtIndex;
	public Vector3[] waypoints;
	public float moveSpeed = 5.0f;
	public float delay = 0.5f;
	
	public float startDelay;
	
	public int startAtPosition;
	public bool moveToNextPosition;
	public bool startAtCurrentPosition;
	
	int index;
	bool moving;
	
	public bool drawLine = true;
	public bool drawCustomLine;
	public bool drawLineDotted;
	public float dotSize = 1.0f;
	public GameObject blackLine;
	
	public bool useSecondDrawStyle;
	
	LineRenderer lineRenderer;
	bool stopMoving;
	
	public virtual IEnumerator Start () {
		if(drawLine)
			DrawLine();
		else if(drawCustomLine) {
			if(drawLineDotted)
				DrawDottedLine();
			else
				DrawCustomLine();
		}
		
		if(!startAtCurrentPosition)
			gameObject.transform.position = waypoints[startAtPosition];
		// index sits one before the first target, so with startAtPosition 0 it is -1 and the first
		// GetNextPosition returns waypoints[0], where the object was just placed.
		index = startAtPosition - 1;
		
		if(startDelay > 0)
			yield return new WaitForSeconds(startDelay);
		
		if(startAtCurrentPosition) {
			if(!moveToNextPosition)
				index = -1;
			
			if(moveToNextPosition)
				StartMovement();
			else
				iTween.MoveTo(gameObject, 
				              iTween.Hash("position", waypoints[0],
			    	           "easetype", iTween.EaseType.linear,
				               "speed", moveSpeed,
				               "oncomplete", "ObjectMoved",
				               "oncompletetarget", gameObject,
				               "islocal", isLocal));
		} else
			StartMovement();
	}
	public virtual void StartMovement() {
		// index is the waypoint just reached, so oneway ends the chain on arrival at waypoints[3]
		// and onewayNew ends it at waypoints[stopAtIndex].
		if(index == 3 && oneway)
			return;

		if(index == stopAtIndex && onewayNew)
			return;
		
		iTween.MoveTo(gameObject, 
		              iTween.Hash("position", GetNextPosition(),
		    	           "easetype", iTween.EaseType.linear,
		    	           "delay", delay,
		    	           "speed", moveSpeed,
		    	           "oncomplete", "ObjectMoved",
		    	           "oncompletetarget", gameObject,
		    	           "islocal", isLocal));
	}
	public virtual void ObjectMoved() {
		StartMovement();
	}
	public virtual Vector3 GetNextPosition() {
		index++;
		// Example: with 4 waypoints index goes from 3 to 4 and is reset to 0, so the path loops.
		if(waypoints.Length == index)
			index = 0;
		return waypoints[index];
	}
	public virtual void DrawLine() {
		
		lineRenderer = (LineRenderer)GetComponent(typeof(LineRenderer));
		
		if(!lineRenderer) {
			return;
		}
		
		lineRenderer.SetWidth(0.5f, 0.5f);
		
		int i = 0;
		// Adds one vertex per waypoint in order; the line is not closed back to the first point.
		foreach(Vector3 o in waypoints) {
			lineRenderer.SetVertexCount(i+1);
			lineRenderer.SetPosition(i, o);
			i++;
		}
	}
	public virtual void DrawCustomLine() {
		
		if(!blackLine) {
			return;
		}
		
		// These locals hide the movement field index; index is the partner waypoint and index2
		// counts passes.
		int index = 0;
		int index2 = 0;
		foreach(Vector3 o in waypoints) {
			index++;
			if(useSecondDrawStyle)
				index++;
			// With useSecondDrawStyle the partner is two ahead, and every odd pass draws nothing
			// and steps back; with 4 waypoints the segments drawn are waypoints[0] to [2] and [2]
			// back to [0].
			if(useSecondDrawStyle && index2 % 2 != 0) {
				index2++;
				index -= 2;
			} else {
				if(index == waypoints.Length)
					index = 0;
				if(index2 == waypoints.Length)
					index2 = 0;
				Vector3 pos = waypoints[index];
				Vector3 middle = new Vector3((o.x + pos.x) / 2, (o.y + pos.y) / 2, 0);
				GameObject go = (GameObject)Instantiate(blackLine, middle, Quaternion.identity);
				// Segments are taken as axis-aligned: equal x means vertical, and anything else is
				// drawn horizontally with the y difference ignored.
				if(o.x == pos.x) {
					go.transform.localScale = new Vector3(0.5f, (pos.y - o.y), 0);
					// Vertical pieces shrink by 0.5 and horizontal ones grow by 0.5 in size; (0,0)
					// to (0,4) gives 3.5 and (0,0) to (6,0) gives 6.5.
					if(go.transform.localScale.y > 0) {
						var scale = go.transform.localScale;
						scale.y -= 0.5f;
						go.transform.localScale = scale;
					} else {
						var scale = go.transform.localScale;
						scale.y += 0.5f;
						go.transform.localScale = scale;
					}
					
				} else {
					go.transform.localScale = new Vector3((pos.x - o.x), 0.5f, 0);
					if(go.transform.localScale.x > 0) {
						var scale = go.transform.localScale;
						scale.x += 0.5f;
						go.transform.localScale = scale;
					} else {
						var scale = go.transform.localScale;
						scale.x -= 0.5f;
						go.transform.localScale = scale;
					}
				}
				
				
				
				index2++;
			}
		}
		
	}
	public virtual void DrawDottedLine() {
		
		if(!blackLine) {
			return;
		}
		
		int index = 0;
		foreach(Vector3 o in waypoints) {
			index++;
			if(index == waypoints.Length)
				index = 0;
			Vector3 pos = waypoints[index];
			Vector3 middle = new Vector3((o.x + pos.x) / 2, (o.y + pos.y) / 2, 0);
			// This piece only supplies the signed span through its scale and is destroyed once the
			// dots are placed.
			GameObject go = (GameObject)Instantiate(blackLine, middle, Quaternion.identity);
			if(o.x == pos.x) {
				go.transform.localScale = new Vector3(0.5f, (pos.y - o.y), 0);
				// Dots are spaced dotSize * 2 apart, cut to a whole number of at least 1, from o
				// toward pos either way.
				for(int i = 0; i <= Mathf.Abs(go.transform.localScale.y); i += Mathf.Max(1, (int)(dotSize * 2))) {
					// Example: o.y 0, pos.y 5 and dotSize 1 step by 2, placing dots at y 0, 2 and
					// 4.
					Instantiate(blackLine, new Vector3(o.x, o.y + i * Mathf.Sign(go.transform.localScale.y), o.z), Quaternion.identity);
				}
				Destroy(go);
			} else {
				go.transform.localScale = new Vector3((pos.x - o.x), 0.5f, 0);
				for(int i = 0; i <= Mathf.Abs(go.transform.localScale.x); i += Mathf.Max(1, (int)(dotSize * 2))) {
					Instantiate(blackLine, new Vector3(o.x + i * Mathf.Sign(go.transform.localScale.x), o.y, o.z), Quaternion.identity);
				}
				Destroy(go);
			}
			
			
		}
	}
}
