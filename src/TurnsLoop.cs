/*
 * Runs a round of six alternating turns in which each side plays its three cards in order. Begin
 * arms the loop, and the next Update resets status effects and switches to Turns. Turns then plays
 * one card, applies its effects to the PlayerDetails and starts the token's action. The loop waits
 * for PlayerAnimationComplete, which ends the game, runs the second half of a two-part card, ends
 * the round or passes the turn. Game over and round end are sent upward and return the loop to
 * Off.
 */
using UnityEngine;

/// <summary>
/// Max is not a playable card; secondHalf uses it to mean that no second half is pending.
/// </summary>
public enum CardId { Attack, AttackBuff, AttackMove, Defense, Move, MoveAttack, Stun, Max }

public class TurnsLoop : MonoBehaviour {
    /// <summary>
    /// When false, the human side acts (players[0], playerToken, deckPlayer); when true, the
    /// computer side acts (players[1]).
    /// </summary>
    private bool currentTurnBool;

    /// <summary>
    /// Counts turns within a round from 0 to 5; the two sides' turns share each card index.
    /// </summary>
    private int turnCount;
    private PlayerDetails[] players;
    /// <summary>
    /// Stays true from playing a card until its completion, so Turns plays one card per turn, not
    /// one per frame.
    /// </summary>
    private bool waiting;
    private bool gameOver;
    private CardId secondHalf = CardId.Max;
    public enum TurnStateEnum { Off, Turns }
    TurnStateEnum turnState;

    public GameObject deckGaigant, deckRolebbits;
    GameObject deckPlayer, deckComputer;
    public Player tokenGaigant, tokenRolebbits;
    Player playerToken, computerToken;
    Player currentPlayerToken, otherPlayerToken;
    /// <summary>
    /// Begin clears this, and the next Update in the Off state then calls BeginTurns.
    /// </summary>
    bool off = true;

    void Start() {
        Debug.Log("Turns state");
        off = true;
        players = transform.parent.GetComponent<MainLoop>().Players;
        if (MainMenu.IsPlayerGaigant)
        {
            deckPlayer = deckGaigant;
            deckComputer = deckRolebbits;
            playerToken = tokenGaigant;
            computerToken = tokenRolebbits;
        }
        else
        {
            deckPlayer = deckRolebbits;
            deckComputer = deckGaigant;
            playerToken = tokenRolebbits;
            computerToken = tokenGaigant;
        }
        turnState = TurnStateEnum.Off;
        playerToken.isHumanPlayer = true;
        computerToken.isHumanPlayer = false;
    }

    void Update() {
        switch(turnState) {
            case TurnStateEnum.Off:
                Off();
                break;
            case TurnStateEnum.Turns:
                Turns();
                break;
        }
    }

    void Off() {
        if(!off) {
            BeginTurns();
        }
    }

    void Turns() {
        if(!waiting) {
            if(!currentTurnBool) {
                currentPlayerToken = playerToken;
                otherPlayerToken = computerToken;
            } else {
                currentPlayerToken = computerToken;
                otherPlayerToken = playerToken;
            }
            currentPlayerToken.board.ShowCurrPlayerPos(currentPlayerToken.currNodePos);
            int currTurn = System.Convert.ToInt32(currentTurnBool); //convert bool to int id
            int otherTurn = System.Convert.ToInt32(!currentTurnBool);
            // Maps turnCount 0..5 to card index 0,0,1,1,2,2; for example, turnCount 3 gives index
            // 1, the second side's second card.
            int cardCounter = turnCount / 2;
            CardId cardId = players[currTurn].GetCard(cardCounter);
            Debug.Log("player " + currTurn + " Carta: " + cardId);
            //activate next deck card
            if(!currentTurnBool) {
                deckPlayer.GetComponent<Deck>().ActivateNextCard();
            } else
            {
                deckComputer.GetComponent<Deck>().ActivateNextCard();
            }

            //make the movement
            //this is a bit of a MacGuffin because I moved Defending to here and the Move Logic is handled by player :(
            players[currTurn].Defending = false;

            // A stunned side skips its card. The else branch plays StunAction and clears the stun,
            // so a stun costs exactly one turn.
            if(!players[currTurn].Stunned) {
                switch(cardId) {
                    case CardId.Attack:
                        Attack(players[currTurn], players[otherTurn]);
                        break;
                    case CardId.AttackBuff:
                        players[currTurn].AttackBuff = true;
                        currentPlayerToken.StartAnimation("AttackBuff");
                        break;
                    case CardId.Defense:
                        // Defending was cleared at the start of this turn, so a Defense lasts
                        // until this side's next turn or until Damage uses it.
                        players[currTurn].Defending = true;
                        currentPlayerToken.StartAnimation("Defend");
                        break;
                    case CardId.Move:
                        currentPlayerToken.StartAnimation("Move");
                        break;
                    case CardId.Stun:
                        players[otherTurn].Stunned = true;
                        currentPlayerToken.StartAnimation("Stun");
                        break;
                    case CardId.AttackMove:
                        Attack(players[currTurn], players[otherTurn]);
                        // Attack has already started its animation; the Move half starts from
                        // PlayerAnimationComplete once that animation ends.
                        secondHalf = CardId.Move;
                        break;
                    case CardId.MoveAttack:
                        currentPlayerToken.StartAnimation("Move");
                        secondHalf = CardId.Attack;
                        break;
                }

                //reset attack bonus if card that turn was not attack bonus
                if(cardId != CardId.AttackBuff && cardId != CardId.MoveAttack) {
                    // MoveAttack keeps the buff because its attack comes later in
                    // PlayerAnimationComplete, which clears it there.
                    players[currTurn].AttackBuff = false;
                }
            } else {
                //stunned
                Debug.Log("oh no, " + currTurn + " stunned!");
                currentPlayerToken.StartAnimation("StunAction");
                players[currTurn].Stunned = false;
            }
            Debug.Log("Health player " + currTurn + ": " + players[currTurn].GetHealth());
            // Set after every branch; only PlayerAnimationComplete or CardsChosen clear it.
            waiting = true;
        }
    }

    // The attack of Attack, AttackMove and MoveAttack: damage if the enemy is on a joined spot,
    // twice after AttackBuff, else AttackFail.
    void Attack(PlayerDetails attacker, PlayerDetails enemy) {
        // Uses currentPlayerToken, so it must run after Turns has picked the tokens. With a buff
        // against a defending enemy, the first Damage only removes the defense and the second
        // costs 1 health.
        if(currentPlayerToken.IsEnemyAvailable()) {
            enemy.Damage();
            if(attacker.AttackBuff) {
                enemy.Damage();
            }
            if(!enemy.IsAlive()) {
                // The game ends only in PlayerAnimationComplete, after the Attack animation
                // finishes.
                gameOver = true;
            }
            currentPlayerToken.StartAnimation("Attack");
        } else {
            currentPlayerToken.StartAnimation("AttackFail");
        }
    }

    public void Begin() {
        off = false;
    }

    void BeginTurns() {
        Debug.Log("begin turns");
        turnCount = 0;
        // MainLoop's CurrentTurn, converted to bool, picks who opens the round; true means the
        // computer goes first.
        currentTurnBool = System.Convert.ToBoolean(transform.parent.GetComponent<MainLoop>().CurrentTurn);
        turnState = TurnStateEnum.Turns;
        waiting = false;
        gameOver = false;

        // Clears status effects left from the previous round; health and cards stay as they are.
        foreach(PlayerDetails playerDetails in players) {
            playerDetails.AttackBuff = false;
            playerDetails.Defending = false;
            playerDetails.Stunned = false;
        }
    }

    /// <summary>
    /// The branch order matters: a finished game comes before a pending second half, which comes
    /// before the end of the round. A second half neither advances the turn nor clears waiting, so
    /// its own completion comes back here.
    /// </summary>
    void PlayerAnimationComplete() {
        if(gameOver) {
            SendMessageUpwards("GameOver");
            turnCount = 0;
            off = true;
            turnState = TurnStateEnum.Off;
        } else if(secondHalf != CardId.Max) {
            // the second half of AttackMove or MoveAttack, in the same turn
            currentPlayerToken.board.ResetNodeColors();
            PlayerDetails attacker = players[System.Convert.ToInt32(currentTurnBool)];
            if(secondHalf == CardId.Move) {
                currentPlayerToken.StartAnimation("Move");
            } else {
                Attack(attacker, players[System.Convert.ToInt32(!currentTurnBool)]);
                attacker.AttackBuff = false;
            }
            secondHalf = CardId.Max;
        } else if(turnCount == 5) {
            currentPlayerToken.board.ResetNodeColors();
            SendMessageUpwards("NewRound");
            turnCount = 0;
            off = true;
            turnState = TurnStateEnum.Off;
        } else {
            currentPlayerToken.board.ResetNodeColors();
            // Passes the turn to the other side and clears waiting so that Turns plays the next
            // card.
            currentTurnBool = !currentTurnBool;
            turnCount++;
            waiting = false;
        }
    }

    /// <summary>
    /// Runs the same completion step, then clears waiting so that a card is played on the next
    /// Update while turnState is Turns.
    /// </summary>
    void CardsChosen() {
        PlayerAnimationComplete();
        waiting = false;
    }
}
