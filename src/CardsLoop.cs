/*
 * Runs the card-picking phase as a per-frame state machine. Off waits for Begin, and Shuffle hides
 * both hands. Then the computer's deck, and after it the human's deck, each get one
 * StartCardSelection call. OkButton ends each pick through CardsChosen, which sends the ids
 * upward, so MainLoop always gets ComputerCards before PlayerCards.
 */
using System.Linq;
using UnityEngine;

public class CardsLoop: MonoBehaviour
{
	public enum CardStateEnum
	{
		Off, Shuffle, CardsComputer, CardsPlayer
	}

	public GameObject cardsGaigant;
	public GameObject cardsRolebbits;

	GameObject cardsPlayer;
	GameObject cardsComputer;

	/// <summary>
	/// Set once a selection has started, so Update, which runs every frame, does not start it
	/// again. It is cleared when the pick arrives.
	/// </summary>
	bool waiting;
	bool beginRound;
	CardStateEnum cardState;

	public void Begin()
	{
		beginRound = true;
	}

	void Start ()
	{
		Debug.Log ("Start choose card state");
		cardState = CardStateEnum.Off;

		if (MainMenu.IsPlayerGaigant)
		{
			cardsPlayer = cardsGaigant;
			cardsComputer = cardsRolebbits;
		} 
		else
		{
			cardsPlayer = cardsRolebbits;
			cardsComputer = cardsGaigant;
		}
		waiting = false;
	}
	// Update is called once per frame
	void Update ()
	{
		switch (cardState)
		{
		case CardStateEnum.Off:
			CardStateOff();
			break;

		case CardStateEnum.Shuffle:
			CardStateShuffle();
			break;

		case CardStateEnum.CardsComputer:
			CardStateChooseComputer();
			break;

		case CardStateEnum.CardsPlayer:
			CardStateChoosePlayer();
			break;

		default:
			break;
		}
	}

	void CardStateOff()
	{
		if(beginRound)
		{

			cardState = CardStateEnum.Shuffle;
		}
	}

	void CardStateShuffle()
	{
		cardsComputer.GetComponent<Deck>().HideHand();
		cardsPlayer.GetComponent<Deck>().HideHand();
		cardState = CardStateEnum.CardsComputer;
	}

	void CardStateChooseComputer()
	{
		if (!waiting)
		{
			cardsComputer.GetComponent<Deck> ().StartCardSelection ();
			waiting = true;
		}

	}

	void CardStateChoosePlayer()
	{
		if(!waiting)
		{
			cardsPlayer.GetComponent<Deck>().StartCardSelection();
			waiting = true;
		}
	}


	//called from OkButton
	void CardsChosen()
	{
		// A pick ends only once its selection has started: CardsComputer gives the computer's
		// pick and CardsPlayer the human's. A click at any other time, such as during the turns or
		// as a round ends, is ignored.
		if(waiting && cardState == CardStateEnum.CardsComputer)
		{

			CardId[] cardId = cardsComputer.GetComponent<Deck> ().GetSelectedCards ().ToArray();
			waiting = false;
			SendMessageUpwards("ComputerCards", cardId);
			cardState = CardStateEnum.CardsPlayer;

		} else if(waiting){

			CardId[] cardId = cardsPlayer.GetComponent<Deck> ().GetSelectedCards ().ToArray();
		
		
			SendMessageUpwards("PlayerCards", cardId);

			waiting = false;
			// Cleared after PlayerCards. That message already moves MainLoop out of its Cards
			// state, so Begin is not called again until the next round.
			beginRound = false;
			cardState = CardStateEnum.Off;
		}
	}
}
