using UnityEngine;

public class ChangeColour : MonoBehaviour {

	public Texture2D colourTexture;
	public GameObject Spalvai;
	public int[] colorNumbers = new int[1];
	
	private Rect textureRect = new Rect( 10, 10, 200, 200 );
	
	private Color tempC = Color.white;
	
	void OnGUI () {
		// Draw base texture
		GUI.DrawTexture( textureRect, colourTexture );
		
		// Grab color from GUI click
		if ( Event.current.type == EventType.MouseUp ) {
			Vector2 mPos = Event.current.mousePosition;
			
			// Ignore clicks outside the texture
			if ( mPos.x > textureRect.xMax || mPos.x < textureRect.x || mPos.y > textureRect.yMax || mPos.y < textureRect.y ) return;
			
			// We are inside the range
			// Calculate the proper set of coordinates
			float x = (mPos.x - textureRect.x) / textureRect.width;
			// GUI y grows downward while texture v grows upward, so y is flipped.
			float y = 1f - (mPos.y - textureRect.y) / textureRect.height;
			
			// Get the color
			Color c = colourTexture.GetPixelBilinear( x, y );
			tempC = c;
			changeMeshColour(c);
		}
		
		GUI.contentColor = Color.black;
		// Layout debug values
		GUI.Label( new Rect( 10, 210, 500, 20 ), "spalva b:" + tempC.b +", g:" + tempC.g + ", r:" + tempC.r);
	}

	private void changeMeshColour(Color newColor)
	{
		for(int i=0;i<colorNumbers.Length;i++)
		{
			// Each index in colorNumbers must be a valid slot in the renderer's materials.
			Spalvai.renderer.materials [colorNumbers [i]].color = newColor;
		}
	}

}
