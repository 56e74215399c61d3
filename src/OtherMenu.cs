/*
 * Draws a background texture with a single Back To Menu button that loads the MainMenu scene.
 */
using UnityEngine;

public class OtherMenu : MonoBehaviour {
	private const int numberOfButtons = 3;
	public Texture backgroundTexture;
	public int backgroundLeftOffset,backgroundTopOffset;
	public int leftButtonsOffset,topButtonsOffset = 550;
	public int buttonWidth = 128, buttonHeight = 32;

	void Start () {
		// Replaces the inspector value with a centred x: on an 800-wide screen with width 128 and
		// offset 0, this gives 400-64-0 = 336.
		leftButtonsOffset = Screen.width/2 - buttonWidth/2 - leftButtonsOffset;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnGUI()
	{	
		GUI.DrawTexture(new Rect(backgroundLeftOffset, backgroundTopOffset, backgroundTexture.width, backgroundTexture.height), backgroundTexture);

		if(GUI.Button(new Rect(leftButtonsOffset,topButtonsOffset,buttonWidth,buttonHeight), "Back To Menu"))
		{
			Application.LoadLevel("MainMenu");
		}
	}
}
