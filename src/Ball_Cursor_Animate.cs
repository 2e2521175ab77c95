using UnityEngine;

public class Ball_Cursor_Animate : MonoBehaviour {

    public int rowNumber;
    public int colNumber;
    public int colCount = 5;
    public int rowCount = 5;
    public int totalCells = 25;
    public int fps = 5;
    private Vector2 offset;

	//Initiliaze values
    void Start()
    {
        SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);        
    }

	// Update is called once per frame
    void Update()
    {
        //Set the current Sprite 
    	if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR)		
        SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);     
        
    }

    /// <summary>
    /// With fps 5 and 25 cells, at t = 7.3 s the index is 36 % 25 = 11, so u = 1 and v = 2. With
    /// rowNumber 0, offsetY is 0.8 − 0.4 = 0.4.
    /// </summary>
    void SetSpriteAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps)
    {
        // Calculate index
        int index = (int)(Time.time * fps);
        // repeat when exhausting all cells
        index = index % totalCells;

        // Size of every cell
        float sizeX = 1.0f / colCount;
        float sizeY = 1.0f / rowCount;
        Vector2 size = new Vector2(sizeX, sizeY);

        // split into horizontal and vertical index
        int uIndex = index % colCount;
        int vIndex = index / colCount;

        // build offset
        // v coordinate is the bottom of the image in opengl so we need to invert.
        float offsetX = (uIndex+colNumber)* size.x;
        // The row offset counts down from the top, since texture v starts at the bottom.
        float offsetY = (1.0f - size.y) - (vIndex + rowNumber) * size.y;
        Vector2 offset = new Vector2(offsetX, offsetY);

        renderer.material.SetTextureOffset("_MainTex", offset);
        renderer.material.SetTextureScale("_MainTex", size);
    }
}
