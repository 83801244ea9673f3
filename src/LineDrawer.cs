/*
 * Traces target's path with a LineRenderer, adding one vertex at the target's position for each
 * frame in which it moved. Start fills vertex 0, and counter holds the next index, so the line
 * only grows.
 */
using UnityEngine;

[System.Serializable]
public class LineDrawer : MonoBehaviour {

	public Transform target;
	public int distance;
	LineRenderer lineRenderer;
	int counter;
	Vector3[] linePositions;

	Vector3 lastPosition;

	public LineDrawer(){
		distance = 25;
		counter = 1;
	}

	 
	public virtual void  Start (){
		lineRenderer = (LineRenderer)GetComponent(typeof(LineRenderer));
		SetPosition(0);
		lineRenderer.SetWidth(2.5f, 2.5f);
		lastPosition = target.transform.position;
	}

	 
	public virtual void  Update (){
		if (lastPosition != target.transform.position){
			// The count is raised before writing, because the index must exist first; for example,
			// counter 1 gives 2 vertices and fills index 1.
			lineRenderer.SetVertexCount(counter + 1);
			SetPosition(counter);
			counter ++;
		}
		lastPosition = target.transform.position;
	}

	public virtual void  SetPosition ( int count  ){
		lineRenderer.SetPosition(count, target.transform.position);
	}

}
