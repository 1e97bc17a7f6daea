using UnityEngine;

public class AnimatedTextures : MonoBehaviour {
    public int colCount = 4;
    public int rowCount = 4;
 
    public int rowNumber = 0; //Zero Indexed
    public int colNumber = 0; //Zero Indexed
    public int totalCells = 4;
    public int fps = 10;        
    Vector2 offset;
	
	// Update is called once per frame
	void Update () {
		SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber,totalCells,fps);
	}
	
	/// <summary>
	/// The frame is recomputed each Update from elapsed time, so animation speed does not depend on
	/// frame rate.
	/// </summary>
	void SetSpriteAnimation(int colCount ,int rowCount ,int rowNumber ,int colNumber, int totalCells, int fps){
		
		 // Calculate index because it is an index of a sequence of cells, not the rowNumber and the colNumber.
		 int index = (int)(Time.time * fps);
 
		 // Repeat when exhausting all cells
		 index = index % totalCells;
		 
		 // Size of every cell
		 float sizex = 1.0f / colCount;
		 float sizey = 1.0f / rowCount;
		 Vector2 size = new Vector2(sizex,sizey);
		 
		 // split into horizontal and vertical index
		 int uIndex = index % colCount;
		 // Frame 5 on a 4-column sheet lands at column 1, row 1.
		 int vIndex = index / colCount;
 
		 // build offset
		 // v coordinate is the bottom of the image in opengl so we need to invert.
		 float offsetx = (uIndex+colNumber) * size.x;
		 // Rows count down from the top: with 4 rows, row 0 starts at v 0.75.
		 float offsety = 1.0f - size.y - (vIndex+rowNumber) * size.y;
		 Vector2 offset = new Vector2(offsetx,offsety);
		 
		 GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", offset);
    	 GetComponent<Renderer>().material.SetTextureScale  ("_MainTex", size);
     
	}
}
