/*
 * Draws an editor grid of gizmo lines spaced 0.25 units apart around the scene camera. It draws
 * only when the camera is orthographic and looks along one world axis. OnDrawGizmos picks the
 * plane perpendicular to that view direction. FindGridCenter snaps a point near the camera to the
 * 0.25 lattice, and CalcScreenSegs sizes the grid from the camera's visible world extent. The
 * results are passed through the fields gridCenterPos, halfSegs_H and halfSegs_V, so both methods
 * must run before each plane's drawing loops.
 */
using UnityEngine;

[System.Serializable]
public class ProGrids : MonoBehaviour {

	//Editor Settings
	public Color gridLineColor_XY = new Color(0.2f, 0.65f, 0.9f, 0.125f);	//H and V
	public Color gridLineColor_XZ = new Color(0.2f, 0.65f, 0.6f, 0.125f);   //H and D
	public Color gridLineColor_YZ = new Color(0.925f, 0.22f, 0.384f, 0.125f);//V and D
	
	public bool showGrid = true;										//show is on / no
	public bool drawGrid_XZ;
	public bool drawGrid_XY;
	public bool drawGrid_YZ;
	
	public bool snapToGrid;											//is grid snapping turned on?
	public float gridSnapSize_Base = 0.25f;							//base grid snap size
	
	//Editor Variables
	public int gridUnitsIndex = 1;									//The multiplier index of the selected unit
	public float gridSnapSize_Factored = 0.25f;
	
	//Always recalculate grid center at camera position
	public Vector3 gridCenterPos;										//transform passed to draw.
	/// <summary>
	/// Half the line count per direction, written by CalcScreenSegs and read by the loops in
	/// OnDrawGizmos.
	/// </summary>
	private int halfSegs_H;
	private int halfSegs_V;
	private int visSegs;
	
	public int[] superUnitSize = new int[] {10,10,10,12};
	
	/// <summary>
	/// Unit view directions compared with the camera's forward vector using Unity's approximate
	/// Vector3 equality, so only views aligned with an axis within a tiny tolerance match.
	/// </summary>
	private Vector3 rightRotation = new Vector3(-1, 0, 0 );
	private Vector3 leftRotation = new Vector3(1, 0, 0 );
	private Vector3 topRotation = new Vector3( 0, -1, 0 );
	private Vector3 bottomRotation = new Vector3( 0, 1, 0 );
	private Vector3 frontRotation = new Vector3( 0, 0, -1 );
	private Vector3 backRotation = new Vector3( 0, 0, 1 );
	
	/// <summary>
	/// View direction of the current orthographic camera, stored by OnDrawGizmos and reused by
	/// FindGridCenter.
	/// </summary>
	public Vector3 camView;
	public Vector3 gridObjPos;
	public Vector3 nearestSnapPos;
	public Vector3 activePoint;
		
	/// <summary>
	/// Moves the center 10 units along the view axis from the camera, then rounds each coordinate
	/// to a multiple of 0.25. For example, camera x 3.1 with camView.x 1 gives 13.1, and 13.1 /
	/// 0.25 = 52.4 rounds to 52, giving 13.0.
	/// </summary>
	public virtual void FindGridCenter() {
		
		if(Camera.current) {
			nearestSnapPos = Camera.current.transform.position;
			
			// camView holds the value last set by OnDrawGizmos. Without a current camera, the
			// previous nearestSnapPos is simply snapped again.
			if( camView == rightRotation || camView == leftRotation)
				nearestSnapPos.x = nearestSnapPos.x + (10 *camView.x);
			
			if( camView == backRotation || camView == frontRotation)
				nearestSnapPos.z = nearestSnapPos.z + (10* camView.z);
			
			if( camView == topRotation || camView == bottomRotation)
				nearestSnapPos.y = nearestSnapPos.y + (10 * camView.y);
		}
		
		// The step is fixed at 0.25, independent of gridSnapSize_Base and gridSnapSize_Factored.
		nearestSnapPos.x = 0.25f * Mathf.Round(nearestSnapPos.x / 0.25f);
		nearestSnapPos.y = 0.25f * Mathf.Round(nearestSnapPos.y / 0.25f);
		nearestSnapPos.z = 0.25f * Mathf.Round(nearestSnapPos.z / 0.25f);
		
		gridCenterPos = nearestSnapPos;
	}
	
	/// <summary>
	/// Maps the screen's bottom-left and top-right corners to world points and takes the absolute
	/// spans along the plane's two axes. Index 0 uses x and z, index 1 uses x and y, and index 2
	/// uses z and y.
	/// </summary>
	public virtual void CalcScreenSegs(int axisIndex) {
		
		Vector3 lowerPoint = new Vector3();
		Vector3 upperPoint = new Vector3();
		
		lowerPoint = Camera.current.ScreenToWorldPoint(new Vector3(0, 0, 0 ) );
		upperPoint = Camera.current.ScreenToWorldPoint(new Vector3(Camera.current.pixelWidth, Camera.current.pixelHeight,0) );
		var hWidth = 0.0f;
		var hDepth = 0.0f;

		if(axisIndex == 0) {
			hWidth = lowerPoint.x - upperPoint.x;
			hDepth = lowerPoint.z - upperPoint.z;
		} else if(axisIndex == 1) {
			hWidth = lowerPoint.x - upperPoint.x;
			hDepth = lowerPoint.y - upperPoint.y;
		} else if(axisIndex == 2) {
			hWidth = lowerPoint.z - upperPoint.z;
			hDepth = lowerPoint.y - upperPoint.y;
		}
		
		if(hWidth < 0) hWidth *= -1;
		if(hDepth < 0) hDepth *= -1;
		
		// Half the number of 0.25 cells across the span, rounded, plus one so lines reach past the
		// edge. A 5-unit span gives 20 cells, half is 10, so the result is 11.
		halfSegs_H = (int)(Mathf.Round((hWidth/0.25f) * 0.5f) + 1);
		halfSegs_V = (int)(Mathf.Round((hDepth/0.25f) * 0.5f) + 1);
	}
    public virtual void OnDrawGizmos () {
    	
		// The flags are cleared on every draw and set again from the current view, so a
		// perspective or off-axis view draws nothing.
		if(showGrid) {
			drawGrid_YZ = false;
			drawGrid_XY = false;
			drawGrid_XZ = false;
			
			if(Camera.current.orthographic){
				camView = Camera.current.transform.TransformDirection(Vector3.forward);
				
				if( camView == rightRotation || camView == leftRotation)
					drawGrid_YZ = true;
				
				if( camView == backRotation || camView == frontRotation)
					drawGrid_XY = true;
				
				if( camView == topRotation || camView == bottomRotation)
					drawGrid_XZ = true;
					
			}
			
			var i = 0.0f;
			var j = 0.0f;
			var k = 0.0f;
			
			// Each loop runs from -halfSegs to +halfSegs inclusive, giving 2*halfSegs+1 lines,
			// each spanning the other direction fully. With halfSegs_H 11 and halfSegs_V 8, it
			// draws 23 lines along z, each 4 units long.
			if(drawGrid_XZ) {
		    	FindGridCenter();
				CalcScreenSegs(0);
				Gizmos.color = gridLineColor_XZ;
				visSegs = 10;
				
				//Horizontal
				for (i = -halfSegs_H; i < (halfSegs_H+1); i += 1)
					Gizmos.DrawRay(new Vector3(gridCenterPos.x+(i*0.25f) , gridCenterPos.y, gridCenterPos.z - (halfSegs_V*0.25f) ), (Vector3.forward * (halfSegs_V *2) * 0.25f));
				
				//Vertical
				for (k = -halfSegs_V; k < (halfSegs_V+1); k += 1)
					Gizmos.DrawRay(new Vector3(gridCenterPos.x-(halfSegs_H*0.25f), gridCenterPos.y, gridCenterPos.z +(k*0.25f) ), (Vector3.right * (halfSegs_H *2) * 0.25f));
				
			}
			
			if(drawGrid_XY) {
		    	FindGridCenter();
				CalcScreenSegs(1);
				Gizmos.color = gridLineColor_XY;
				
				//Horizontal
				for (i = -halfSegs_H; i < (halfSegs_H+1); i += 1)
					Gizmos.DrawRay(new Vector3(gridCenterPos.x+(i*0.25f) , gridCenterPos.y - (halfSegs_V*0.25f), gridCenterPos.z), (Vector3.up * (halfSegs_V *2) * 0.25f));
				
				//Vertical
				for (j = -halfSegs_V; j < (halfSegs_V+1); j += 1)
					Gizmos.DrawRay(new Vector3(gridCenterPos.x-(halfSegs_H*0.25f), gridCenterPos.y + (j*0.25f), gridCenterPos.z), (Vector3.right * (halfSegs_H *2) * 0.25f));
			}
				
			// Here the H count steps along z and the V count along y, matching index 2 in
			// CalcScreenSegs.
			if(drawGrid_YZ) {
		    	FindGridCenter();
				CalcScreenSegs(2);
				Gizmos.color = gridLineColor_YZ;
				
				//Horizontal
				for (k = -halfSegs_H; k < (halfSegs_H+1); k += 1)
					Gizmos.DrawRay(new Vector3(gridCenterPos.x , gridCenterPos.y - (halfSegs_V*0.25f), gridCenterPos.z+(k*0.25f) ), (Vector3.up * (halfSegs_V *2) * 0.25f));
				
				//Vertical
				for (j = -halfSegs_V; j < (halfSegs_V+1); j += 1)
					Gizmos.DrawRay(new Vector3(gridCenterPos.x, gridCenterPos.y + (j*0.25f), gridCenterPos.z-(halfSegs_H*0.25f)), (Vector3.forward * (halfSegs_H *2) * 0.25f));
			}
		}
		
    }
    
	public virtual void Main() {}
}
