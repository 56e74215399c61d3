/*
 * Drives a match. In Cards it calls CardsLoop.Begin every frame until both sides' cards arrive by
 * message. In Turns it calls TurnsLoop.Begin every frame, and NewRound goes back to Cards or ends
 * the game. Start marks the human's deck and always puts the Gaigant deck on the left. GameOver
 * stores the ending in MainMenu.ending before the GameOver scene loads.
 */
using UnityEngine;

public class MainLoop : MonoBehaviour
{
	public enum MainStateEnum
	{
		GameOver, Cards, Turns
	}

	public GameObject cardsLoop;
	public GameObject turnsLoop;



	public GameObject deckGaigant;
	public GameObject deckRolebbits;
	MainStateEnum mainState;

	int rounds;

	PlayerDetails player = new PlayerDetails();
	PlayerDetails computer = new PlayerDetails();


	
	public int CurrentTurn{
		get;
		set;
	}
	// Use this for initialization
	void Start ()
	{
		Debug.Log ("Start main");
		mainState = MainStateEnum.Cards;
		CurrentTurn = 0;
		if (MainMenu.IsPlayerGaigant)
		{
			//player is left; computer is right
			deckGaigant.GetComponent<Deck>().isHumanPlayerDeck = true;
			deckRolebbits.GetComponent<Deck>().isHumanPlayerDeck = false;

			// Only one of the two PlayerDetails gets IsGaigant set here, and PlayerLife uses this
			// to tell the sides apart.
			player.IsGaigant = true;


		} 
		else
		{
			//computer is left; player is right
			deckGaigant.GetComponent<Deck>().isHumanPlayerDeck = false;
			deckRolebbits.GetComponent<Deck>().isHumanPlayerDeck = true;

			computer.IsGaigant = true;
		}
		deckGaigant.GetComponent<Deck>().isLeftPlayer = true;
		deckRolebbits.GetComponent<Deck>().isLeftPlayer = false;
		deckGaigant.GetComponent<Deck>().StartDeck();
		deckRolebbits.GetComponent<Deck>().StartDeck();
	}
	
	// Update is called once per frame
	void Update ()
	{
		switch (mainState)
		{
		case MainStateEnum.Cards:
			CardState();
			break;

		case MainStateEnum.Turns:
			TurnState();
			break;

		case MainStateEnum.GameOver:
			Application.LoadLevel("GameOver");
			break;


		default:
			Debug.Log("default state what");
			break;
		}
	}

	void CardState()
	{
		cardsLoop.GetComponent<CardsLoop>().Begin();
	}

	void TurnState()
	{
		turnsLoop.GetComponent<TurnsLoop>().Begin();
	}

	void  PlayerCards(CardId[] cardsPlayer)
	{
		foreach(CardId card in cardsPlayer)
		{
			Debug.Log ("set player card" + card);
		}

		player.SetCards(cardsPlayer);
		// ComputerCards arrives before this, so switching to Turns here means both sides' cards
		// are set.
		mainState = MainStateEnum.Turns;
	}

	void  ComputerCards(CardId[] cardsComputer)
	{

		foreach(CardId card in cardsComputer)
		{
			Debug.Log ("set computer card" + card);
		}
		computer.SetCards(cardsComputer);
	}

	void NewRound()
	{
		rounds++;
		Debug.Log("New round! Number " + rounds);
		// rounds starts at 0. Calls one to six give 1–6 and return to Cards with CurrentTurn
		// flipped between 0 and 1. The seventh call gives 7 and ends the match.
		if (rounds < 7)
		{

			CurrentTurn = CurrentTurn == 0 ? 1 : 0;
			mainState = MainStateEnum.Cards;


		}
		else
		{
			GameOver();
		}

	}
	
	void GameOver()
	{
		Debug.Log("Game over");
		// If both sides report perfect health, the ending is 4. Otherwise it is 0 or 1 by side
		// while the human is alive, else 2 or 3 by side.
		if (player.IsAlive() && !(player.PerfectHealth() && computer.PerfectHealth()))
		{
			Debug.Log("good ending");
			if(MainMenu.IsPlayerGaigant)
			{
				MainMenu.ending = 0;//The Gaigant ending
			}
			else
			{
				MainMenu.ending = 1;//Love above all ending
			}
		}
		else
		{
			if(player.PerfectHealth() && computer.PerfectHealth())
			{
				Debug.Log("perfect ending");
				MainMenu.ending = 4;//solidarity ending
			}
			else
			{
				Debug.Log("bad ending");
				if(MainMenu.IsPlayerGaigant)
				{
					MainMenu.ending = 2;//bad guy ending
				}
				else
				{
					MainMenu.ending = 3;//the hero ending
				}
			}
		}

		mainState = MainStateEnum.GameOver;
	}

	public PlayerDetails[] Players
	{
		get
		{
			// Builds a new array on each call, with the human at 0 and the computer at 1. The
			// setter expects the same order and at least two entries.
			PlayerDetails[] players = new PlayerDetails[2];
			players[0] = player;
			players[1] = computer;
			return players;
		}
		set
		{
			player = value[0];
			computer = value[1];
		}

	}

}
