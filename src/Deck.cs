/*
 * Holds one side's hand: a card object per card id. StartCardSelection begins a pick of three: the
 * human's deck shows the hand and records each clicked card once, in click order, and the
 * computer's deck picks three different cards at random. The OK button ends each pick through
 * CardsLoop, which reads GetSelectedCards; picks still empty then are made at random. During the
 * turns, ActivateNextCard shows the picks one at a time, in order.
 */
using System.Collections.Generic;
using UnityEngine;

public class Deck : MonoBehaviour
{
	public bool isHumanPlayerDeck;
	public bool isLeftPlayer;

	/// <summary>
	/// One card object per real card id, in CardId order, each with StateCard, Card and a renderer.
	/// </summary>
	public GameObject[] cardsObj;

	int[] selectedCards = new int[3];
	int selectedCount;
	int playedCount;
	bool selecting;

	public void StartDeck ()
	{
		int left = isLeftPlayer ? 0 : Screen.width - Card.width;
		for (int i = 0; i < cardsObj.Length; i++)
		{
			cardsObj[i].transform.position = new Vector3(left, i * Card.height, 0);
		}
		HideHand();
	}

	public void HideHand ()
	{
		foreach (GameObject card in cardsObj)
		{
			card.SetActive(false);
		}
	}

	public void StartCardSelection ()
	{
		for (int i = 0; i < selectedCards.Length; i++)
		{
			selectedCards[i] = Card.Invalid;
		}
		selectedCount = 0;
		playedCount = 0;
		if (isHumanPlayerDeck)
		{
			foreach (GameObject card in cardsObj)
			{
				card.SetActive(true);
				card.GetComponent<StateCard>().isSelected = false;
			}
			selecting = true;
		}
		else
		{
			PickAtRandom();
		}
	}

	public List<CardId> GetSelectedCards ()
	{
		selecting = false;
		PickAtRandom();
		List<CardId> cards = new List<CardId>();
		foreach (int card in selectedCards)
		{
			cards.Add((CardId)card);
		}
		return cards;
	}

	public void ActivateNextCard ()
	{
		HideHand();
		cardsObj[selectedCards[playedCount]].SetActive(true);
		playedCount++;
	}

	// Update is called once per frame
	void Update ()
	{
		for (int i = 0; selecting && i < cardsObj.Length && selectedCount < selectedCards.Length; i++)
		{
			if (cardsObj[i].GetComponent<StateCard>().isSelected && !IsSelected(i))
			{
				selectedCards[selectedCount++] = i;
			}
		}
	}

	void PickAtRandom ()
	{
		while (selectedCount < selectedCards.Length)
		{
			int card = Random.Range(0, Card.Invalid);
			if (!IsSelected(card))
			{
				selectedCards[selectedCount++] = card;
			}
		}
	}

	bool IsSelected (int card)
	{
		return System.Array.IndexOf(selectedCards, card) >= 0;
	}
}
