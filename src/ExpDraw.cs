/*
 * Traces the object's path: between startDraw and endDraw, each frame appends the current position
 * as a new vertex.
 */
using UnityEngine;

public class ExpDraw : MonoBehaviour {
	private LineRenderer gestureLineRenderer;
	private int vertexCount;
		
	private bool drawing;

	void Start () {
		//get line render component
		gestureLineRenderer = GetComponent<LineRenderer>();
	}

	public void startDraw(){
		vertexCount = 0;
		drawing = true;
	}
	public void endDraw(){
		// The renderer keeps its vertices, so the old trail stays visible.
		vertexCount = 0;
		drawing = false;
	}
	void Update () {
		if (drawing) {
			gestureLineRenderer.SetVertexCount(++vertexCount);
			gestureLineRenderer.SetPosition (vertexCount-1, transform.position);
		}
	}
}
