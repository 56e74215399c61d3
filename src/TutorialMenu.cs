/*
 * Pages through three tutorial background textures with Next and Back buttons, and offers Back To
 * Menu on every page.
 */
using UnityEngine;

public class TutorialMenu : MonoBehaviour {
	private const int numberOfButtons = 3;
	public Texture[] backgroundTexture;
	public int backgroundLeftOffset,backgroundTopOffset;
	public int leftButtonsOffset = 30,topButtonsOffset = 30;
	public int buttonWidth = 128, buttonHeight = 32;

	//other variables
	private int currentPage = 0;

	void Start () {
		// Uses the same centring formula as the other menus and overwrites the inspector value.
		leftButtonsOffset = Screen.width/2 - buttonWidth/2 - leftButtonsOffset;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnGUI()
	{	
		// currentPage stays within 0–2 because Next shows only below 2 and Back only above 0, so
		// backgroundTexture needs at least three entries.
		GUI.DrawTexture(new Rect(backgroundLeftOffset, backgroundTopOffset, backgroundTexture[currentPage].width, backgroundTexture[currentPage].height), backgroundTexture[currentPage]);

		//back button
		if(GUI.Button(new Rect(Screen.width - buttonWidth - 50,topButtonsOffset,buttonWidth,buttonHeight), "Back To Menu"))
		{
			Application.LoadLevel("MainMenu");
		}

		//next button
		if(currentPage < 2 && GUI.Button(new Rect(Screen.width/2 + 50, 550,buttonWidth,buttonHeight), "Next"))
		{
		   currentPage++;
		}
		
		//back button
		if(currentPage > 0 && GUI.Button(new Rect(Screen.width/2 - buttonWidth - 50, 550,buttonWidth,buttonHeight), "Back"))
		{
			currentPage--;
		}

	}
}
