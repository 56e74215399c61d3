/*
 * Draws one side's status panel: a background, a portrait and a row of three hearts, filled up to
 * the current life. Start turns the inspector offsets into screen positions and mirrors them to
 * the right edge for the right-hand player. Update copies health every frame from the
 * PlayerDetails that MainLoop holds for the matching side.
 */
using UnityEngine;

public class PlayerLife : MonoBehaviour {
		public const int startingLife = 3;

		public Texture playerTexture = null;
		public Texture backGroundTexture = null;
		public Texture hartTexture = null;
		public Texture emptyHartTexture = null;

		public int playerLeftOffset = 0;

		public bool IsGaigant = false;
		public bool isLeftPlayer = true;

		public int backgroundLeftOffset = 10;
		public int backgroundTopOffset = 10;
	
		public int playerTopOffset = 10 ;
		public int hartStartLeftOffset = 110;
		public int hartTopOffset = 10;
		
		public int offsetBetweenHarts = 20;

		int currentLife = startingLife;



		public int CurrentLife
		{
			get
			{
				return currentLife;
			}
			set
			{
				currentLife = value;
			}
		}
// Use this for initialization
void Start () {
			currentLife = startingLife;

			// The order matters here: the portrait and heart offsets add backgroundLeftOffset
			// before the background offset itself is mirrored below.
			playerLeftOffset += backgroundLeftOffset;
			playerLeftOffset = isLeftPlayer ? playerLeftOffset: Screen.width - playerTexture.width - playerLeftOffset;
			playerTopOffset += backgroundTopOffset;


			hartStartLeftOffset += backgroundLeftOffset;
			// Right-hand example: on a 1024-wide screen with a 32-wide heart, 110+10 = 120 becomes
			// 1024-32-120 = 872. OnGUI then steps each heart 52 pixels to the left.
			hartStartLeftOffset = isLeftPlayer ? hartStartLeftOffset : Screen.width - hartTexture.width - hartStartLeftOffset;
			hartTopOffset += backgroundTopOffset;

			backgroundLeftOffset = isLeftPlayer ? backgroundLeftOffset : Screen.width - backGroundTexture.width - backgroundLeftOffset;
	}
// Update is called once per frame
void Update () {
			// Climbs two parents to the MainLoop object. Players holds the human at 0 and the
			// computer at 1, and the entry whose IsGaigant matches this panel is chosen.
			PlayerDetails[] players = transform.parent.transform.parent.GetComponent<MainLoop>().Players;

			if(IsGaigant)
			{
				if(players[0].IsGaigant)
				{
					currentLife = players[0].GetHealth();
				}
				else
				{
					currentLife = players[1].GetHealth();
				}
			} 
			else
			{
				if(players[0].IsGaigant)
				{
					currentLife = players[1].GetHealth();
				}
				else
				{
					currentLife = players[0].GetHealth();
				}
			}
	}
	
	void OnGUI()
	{
		GUI.DrawTexture(new Rect(backgroundLeftOffset,backgroundTopOffset,backGroundTexture.width,backGroundTexture.height), backGroundTexture);
		GUI.DrawTexture(new Rect(playerLeftOffset,playerTopOffset,playerTexture.width,playerTexture.height), playerTexture);

		/*row of harts*/
		int currentOffsetLeft = hartStartLeftOffset;
		for(int i = 0; i < startingLife; i++)
		{
			// Heart i is full while currentLife > i. Life 2 draws full, full, empty. Life 0 or
			// below draws all empty, and more than three still shows three.
			Texture currentTexture = currentLife > i ? hartTexture : emptyHartTexture;
			GUI.DrawTexture(new Rect(currentOffsetLeft,hartTopOffset,currentTexture.width,currentTexture.height), currentTexture);
			currentOffsetLeft += ((isLeftPlayer ? 1 : -1) * (offsetBetweenHarts + currentTexture.width));
		}
	}
}
