/*
 * Shows the ending picture chosen by MainMenu.ending and goes back to the main menu on any key.
 * Start picks the texture once, and OnGUI draws it at the inspector offsets.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

	public Texture end0Texture, end1Texture, end2Texture, end3Texture, end4Texture;
	public int backgroundLeftOffset,backgroundTopOffset;

	private Texture endTexture;
	void Start () {
		Debug.Log(MainMenu.ending);
		switch(MainMenu.ending)
		{
		case 0:
			endTexture = end0Texture;
			break;
		case 1:
			endTexture = end1Texture;
			break;
		case 2:
			endTexture = end2Texture;
			break;
		case 3:
			endTexture = end3Texture;
			break;
		case 4:
			endTexture = end4Texture;
			break;
		// Any value outside 0–4 uses end4Texture, including the -1 that MainMenu sets.
		default:
			endTexture = end4Texture;
			break;
		}
	}
	
void Update ()
	{
		if(Input.anyKey){
			Application.LoadLevel("MainMenu");
		}
		
	}
	
	void OnGUI()
	{	
		GUI.DrawTexture(new Rect(backgroundLeftOffset, backgroundTopOffset, endTexture.width, endTexture.height), endTexture);
	}
}
