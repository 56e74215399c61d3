/*
 * Draws the main menu: a background texture with a vertically centred column of five frameless
 * buttons, one per ButtonId, each loading a scene. The two play buttons store the human's side in
 * the static IsPlayerGaigant, which the game scene reads. Start resets the static ending to -1.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	private enum ButtonId {PlayAsGaigant,PlayAsRolebbits, Tutorial, Credits, About, Max};
	private const int numberOfButtons = (int)ButtonId.Max;
	public Texture backgroundTexture;
	public int backgroundLeftOffset,backgroundTopOffset;
	public int leftButtonsOffset,topButtonsOffset;
	public int buttonWidth = 256, buttonHeight = 32, offsetBetweenButtons = 20;
	public static bool IsPlayerGaigant;
	public static int ending = -1;
	int startButtonTopOffset;
	string[] buttonsNames = new string[numberOfButtons];
	void Start ()
	{
		leftButtonsOffset = Screen.width/2 - buttonWidth/2 - leftButtonsOffset;
		// Centres the stack: 5 buttons 32 high with 20-pixel gaps span 5*32+4*20 = 240, so on a
		// 600-high screen the top button sits at 300-120 = 180, plus topButtonsOffset.
		startButtonTopOffset = Screen.height/2 - ((numberOfButtons*buttonHeight) + (numberOfButtons-1)*offsetBetweenButtons)/2 + topButtonsOffset;
		buttonsNames[(int)ButtonId.PlayAsGaigant] = " ";
		buttonsNames[(int)ButtonId.PlayAsRolebbits] = " ";
		buttonsNames[(int)ButtonId.Tutorial] = " ";
		buttonsNames[(int)ButtonId.Credits] = " ";
		buttonsNames[(int)ButtonId.About] = " ";
		ending = -1;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnGUI()
	{	
		GUI.DrawTexture(new Rect(backgroundLeftOffset, backgroundTopOffset, backgroundTexture.width, backgroundTexture.height), backgroundTexture);

		int currentButtonOffset = startButtonTopOffset;

		for(int i =0;i < numberOfButtons;i++)
		{
			// Each label is a single space and the style is an empty GUIStyle, so the button draws
			// no frame or text. The loop index is the ButtonId passed to changeLevel.
			if(GUI.Button(new Rect(leftButtonsOffset,currentButtonOffset,buttonWidth,buttonHeight), buttonsNames[i], new GUIStyle()))
			{
				changeLevel(i);
			}
			currentButtonOffset += buttonHeight + offsetBetweenButtons;

		}
	}

	void changeLevel(int index)
	{
		switch(index)
		{
		case (int)ButtonId.PlayAsGaigant:
			IsPlayerGaigant = true;
			Application.LoadLevel("GameLoop");
			break;
		case (int)ButtonId.PlayAsRolebbits:
			IsPlayerGaigant = false;
			Application.LoadLevel("GameLoop");
			break;
		case (int)ButtonId.Tutorial:
			Application.LoadLevel("Tutorial");
			break;
		case (int)ButtonId.Credits:
			Application.LoadLevel("Credits");
			break;
		case (int)ButtonId.About:
			Application.LoadLevel("About");
			break;
		}
	}
}
