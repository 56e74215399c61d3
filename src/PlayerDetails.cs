/*
 * Holds one side's match state: health, its three card slots, and the buff, defense and stun flags
 * that TurnsLoop sets and clears. Damage spends a pending defense before it spends health.
 */
using UnityEngine;

public class PlayerDetails {
    bool attackBuff;
    bool defending;
    bool stunned;
    CardId[] cards;
    int health;
    bool isGaigant;

    public PlayerDetails() {
        cards = new CardId[3];
        health = PlayerLife.startingLife;
        isGaigant = false;
    }

    public bool AttackBuff {
        get { return attackBuff; }
        set { attackBuff = value; }
    }

    public bool Defending {
        get { return defending; }
        set { defending = value; }
    }

    public bool Stunned {
        get { return stunned; }
        set { stunned = value; }
    }

    public bool IsGaigant {
        get { return isGaigant; }
        set { isGaigant = value; }
    }

    /// <summary>
    /// Keeps the given array itself, not a copy. PrintCards and GetCard expect at least three
    /// entries.
    /// </summary>
    public void SetCards(CardId[] cards) {
        this.cards = cards;
    }

    public string PrintCards() {
        return cards[0] + ", " + cards[1] + ", " + cards[2];
    }

    public CardId GetCard(int index) {
        return cards[index];
    }

    /// <summary>
    /// A pending defense absorbs exactly one hit and is used up; otherwise health drops by one.
    /// </summary>
    public void Damage() {
        if(defending) {
            defending = false;
        } else {
            health--;
        }
    }

    public bool IsAlive() {
        if(health > 0) {
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// True only while health still equals PlayerLife.startingLife.
    /// </summary>
    public bool PerfectHealth() {
        if(health == PlayerLife.startingLife) {
            return true;
        } else {
            return false;
        }
    }

    public int GetHealth() {
        return health;
    }
}
