/*
 * Keyboard test harness for two tokens. While idle, M, A, P, D and S start an action on the
 * current player. Player's PlayerAnimationComplete message then switches to the other player,
 * returns to Idle and clears the board highlights.
 */
using UnityEngine;

public class TestPlayers : MonoBehaviour {

    public Player p1;
    public Player p2;

    public enum SceneState { Idle, Move, Attack };
    Player currentPlayer;
    /// <summary>
    /// Starts as Idle, the enum default. Any other value blocks new key commands until
    /// PlayerAnimationComplete.
    /// </summary>
    SceneState currState;

    // Use this for initialization
    void Start () {
        currentPlayer = p1;
    }

    void ChangeCurrentPlayer() {
        if(currentPlayer == p1) {
            currentPlayer = p2;
        } else {
            currentPlayer = p1;
        }
    }

    void PlayerAnimationComplete() {
        ChangeCurrentPlayer();
        currState = SceneState.Idle;
        currentPlayer.board.ResetNodeColors();
    }

    // Update is called once per frame
    void Update () {
        // Highlights the current player's node every frame.
        currentPlayer.board.ShowCurrPlayerPos(currentPlayer.currNodePos);
        if(Input.GetKeyDown(KeyCode.M) && currState == SceneState.Idle) {
            currState = SceneState.Move;
            currentPlayer.StartAnimation("Move");
        }
        if(Input.GetKeyDown(KeyCode.A) && currState == SceneState.Idle) {
            currState = SceneState.Attack;
            currentPlayer.StartAnimation("Attack");
        }
        if(Input.GetKeyDown(KeyCode.P) && currState == SceneState.Idle) {
            // P, D and S reuse SceneState.Attack; all that matters is that the state is no longer
            // Idle.
            currState = SceneState.Attack;
            currentPlayer.StartAnimation("AttackBuff");
        }
        if(Input.GetKeyDown(KeyCode.D) && currState == SceneState.Idle) {
            currState = SceneState.Attack;
            currentPlayer.StartAnimation("Defend");
        }
        if(Input.GetKeyDown(KeyCode.S) && currState == SceneState.Idle) {
            currState = SceneState.Attack;
            currentPlayer.StartAnimation("Stun");
        }
	}
}
