/*
 * Replays a stored gesture as a line, adding one vertex every addTime seconds. Start reads the
 * gesture's points from an XML text resource and derives an offset from the first point. It then
 * starts a coroutine that converts each point from screen to world space and appends it to the
 * LineRenderer.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Collections.Generic;

public class EDraw : MonoBehaviour {
	private LineRenderer gestureLineRenderer;
	private int vertexCount;
	private Vector3 virtualKeyPosition = Vector2.zero;
	public float addTime = 0.2f;
	public string nameOfGes = "two";
	private List<Vector2> points;
	
	private float offsetX;
	private float offsetY;
	
	void Start () {
		//get line render component
		gestureLineRenderer = GetComponent<LineRenderer>();
		points = new List<Vector2>();
		loadThePoint();
		// Throws if no gesture matched nameOfGes or it had no child nodes, because points is then
		// empty.
		offsetX = WorldCoordinateForGesturePoint(points[0]).x - transform.position.x;
		offsetY = WorldCoordinateForGesturePoint(points[0]).y - transform.position.y;
		StartCoroutine(takeTheDraw());
	}
	
	private void loadThePoint(){
		string result = Resources.Load<TextAsset>("numbers").text;
		XmlDocument xmldoc = new XmlDocument ();
		xmldoc.LoadXml(result);
		XmlNodeList gestures = xmldoc.GetElementsByTagName("gesture");
		for(int i = 0;i<gestures.Count;i++){
			string str = gestures[i].Attributes.GetNamedItem("name").Value;
			// Only the first gesture whose name matches is read, and every child node must carry x
			// and y attributes.
			if(str == nameOfGes){
				XmlNodeList pointsTemp = gestures[i].ChildNodes;
				for(int j=0;j<pointsTemp.Count;j++){
					Vector2 point = new Vector2();
					point.x = (float)Convert.ToDouble(pointsTemp[j].Attributes.GetNamedItem("x").Value);
					point.y = (float)Convert.ToDouble(pointsTemp[j].Attributes.GetNamedItem("y").Value);
					points.Add(point); 
				}
				break;
			}
		}
	}
	
	private IEnumerator takeTheDraw(){
		gestureLineRenderer.SetVertexCount(0);
		vertexCount=0;
		for(int i =0;i<points.Count;i++){
			virtualKeyPosition = new Vector3(points[i].x,points[i].y,transform.position.z);
			gestureLineRenderer.SetVertexCount(++vertexCount);
			Vector3 temp = WorldCoordinateForGesturePoint(virtualKeyPosition);
			// x is mirrored around zero before the offset is subtracted, while y is only shifted.
			temp.x = 0-temp.x - offsetX;
			temp.y = temp.y- offsetY;
			temp.z = transform.position.z;
			gestureLineRenderer.SetPosition(vertexCount-1,temp);
			// Vertex i appears at about i times addTime seconds, so ten points at 0.2 s finish
			// after about 1.8 s.
			yield return new WaitForSeconds(addTime);
		}
	}
	
	private Vector3 WorldCoordinateForGesturePoint(Vector3 gesturePoint)
	{	
		return Camera.main.ScreenToWorldPoint(gesturePoint);
	}
}
