/*
 * Moves one board token and runs its turn actions. A controller calls StartAnimation with an
 * action name, which marks the token active and raises the matching Graph flag. Update then runs
 * that action on a later frame: the computer picks a random available neighbor, and a human waits
 * for a clicked node. Each action clears its flag and the active mark, then sends
 * PlayerAnimationComplete upward after 1.5 seconds. Moves only set a target position, and
 * FixedUpdate glides the token toward it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Player : MonoBehaviour {

    public enum TokenColors {Red, Green};

    /// <summary>
    /// StartAnimation sets this and every action method clears it; while it is true, Update looks
    /// for an enabled board flag to act on.
    /// </summary>
    private bool isThisPlayerActive;
    public int currNodePos;
    public int initialNode;
    public TokenColors playerID;
    public Graph board;
    public bool isHumanPlayer;

    Vector3 deltaPosNodePlayer = new Vector3(0, 320, 0); //how far away the player goes from the node's default position
    bool changedPosition;
    /// <summary>
    /// FixedUpdate glides the token toward this target. Start sets it to the spawn point so the
    /// token does not drift at first, and Move replaces it.
    /// </summary>
    Vector3 newPosition;

    void Start () {
        // Red tokens use a y offset of 913 instead of 320, and every later position reuses this
        // offset.
        if(playerID == TokenColors.Red) {
            deltaPosNodePlayer.y = 913;
        }
        transform.position = board.nodesObj[initialNode].transform.position + deltaPosNodePlayer;
        newPosition = transform.position;
        currNodePos = initialNode;
        // Reports the start node to the board as both the previous and the new occupied node.
        board.ChangeOccupiedNode(initialNode, initialNode);
        // Seeds Unity's global random generator from the tick count, and that generator drives the
        // computer's move choice in ShuffleList.
        Random.seed = System.Environment.TickCount;
    }

    /// <summary>
    /// Order matters here: the board gets the old node, and the next line then overwrites it.
    /// </summary>
    void SetNewPosition(int newNodePos) {
        board.ChangeOccupiedNode(currNodePos, newNodePos);
        currNodePos = newNodePos;
    }

    /// <summary>
    /// Searches the board's current list of available neighbors of currNodePos one by one.
    /// </summary>
    bool IsNodeAvailable(int node) {
        List<int> availableNeighbors = board.AvailableNeighbors(currNodePos);
        foreach(int i in availableNeighbors) {
            if(node == i) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Asks the board for the enemy's node and reports whether an edge joins it to this token's
    /// node.
    /// </summary>
    public bool IsEnemyAvailable() {
        int enemyNode = board.GetEnemyNode(currNodePos);
        if(board.HasEdge(enemyNode, currNodePos)) {
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// Unknown animType strings do nothing. Each known one marks the token active, raises its own
    /// board flag and asks the board to highlight, so that Update performs the action on a later
    /// frame.
    /// </summary>
    public void StartAnimation(string animType) {

        if(animType == "Move") {
            isThisPlayerActive = true;
            board.isMoveEnabled = true;
            board.ShowAvailableMoves(currNodePos);
        } else if(animType == "Attack") {
            isThisPlayerActive = true;
            board.isAttackEnabled = true;
            board.ShowEnemyHit(currNodePos);
        } else if(animType == "AttackBuff") {
            isThisPlayerActive = true;
            board.isPlusOneEnabled = true;
            board.ShowPlusOne(currNodePos);
        } else if(animType == "Defend") {
            isThisPlayerActive = true;
            board.isDefendEnabled = true;
            board.ShowDefend(currNodePos);
        } else if(animType == "Stun") {
            isThisPlayerActive = true;
            board.isStunEnabled = true;
            board.ShowEnemyStun(currNodePos);
        } else if(animType == "AttackFail")
        {
            isThisPlayerActive = true;
            board.isAttackFailEnabled = true;
            board.ShowEnemyAttackFail(currNodePos);
        } else if(animType == "StunAction")
        {
            isThisPlayerActive = true;
            board.isStunActionEnabled = true;
            board.ShowEnemyStunAction(currNodePos);
        }
    }

    //for command
    public bool Move(int node) {
        // For an unreachable node nothing changes and false is returned, so the move flag stays
        // set and Update tries again on the next frame.
        if(IsNodeAvailable(node)) {
            newPosition = board.nodesObj[node].transform.position + deltaPosNodePlayer;
            changedPosition = true;
            SetNewPosition(node);
            board.isMoveEnabled = false;
            isThisPlayerActive = false;
            // Completion is reported 1.5 s later through WaitAndSendMessage, not at once.
            StartCoroutine(WaitAndSendMessage(1.5f));
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// These action methods only close the pending state and schedule the completion message.
    /// Damage, buffs and stuns are applied by the caller, as TurnsLoop does before calling
    /// StartAnimation.
    /// </summary>
    public void Attack() {
        board.isAttackEnabled = false;
        isThisPlayerActive = false;
        StartCoroutine(WaitAndSendMessage(1.5f));
    }

    public bool PlusOne() {
        board.isPlusOneEnabled = false;
        isThisPlayerActive = false;
        StartCoroutine(WaitAndSendMessage(1.5f));
        return true;
    }

    public bool Defend() {
        board.isDefendEnabled = false;
        isThisPlayerActive = false;
        StartCoroutine(WaitAndSendMessage(1.5f));
        return true;
    }

    public bool Stun() {
        board.isStunEnabled = false;
        isThisPlayerActive = false;
        StartCoroutine(WaitAndSendMessage(1.5f));
        return true;
    }

    public bool AttackFail(){
        board.isAttackFailEnabled = false;
        isThisPlayerActive = false;
        StartCoroutine(WaitAndSendMessage(1.5f));
        return true;
    }

    public bool StunAction(){
        board.isStunActionEnabled = false;
        isThisPlayerActive = false;
        StartCoroutine(WaitAndSendMessage(1.5f));
        return true;
    }

    /// <summary>
    /// SendMessageUpwards reaches components on this GameObject and its ancestors, such as the
    /// PlayerAnimationComplete handlers in TurnsLoop and TestPlayers.
    /// </summary>
    IEnumerator WaitAndSendMessage(float time) {
        yield return new WaitForSeconds(time);
        SendMessageUpwards("PlayerAnimationComplete");
    }

    /// <summary>
    /// Swaps each slot with a random slot for the given number of passes, shuffling the list in
    /// place, then returns its first element. Random.Range with ints excludes the maximum, so rnd
    /// stays within 0..Count-1. The list must not be empty, because list[0] would throw.
    /// </summary>
    int ShuffleList(List<int> list, int iterations) {
        for(int x = 0; x < iterations; x++) {
            for(int i = 0; i < list.Count; i++) {
                int rnd = Random.Range(0, list.Count);
                int temp = list[i];
                list[i] = list[rnd];
                list[rnd] = temp;
            }
        }
        return list[0];
    }

    /// <summary>
    /// The branch order sets the priority. A computer move picks a neighbor at once, a human move
    /// waits until lastClickedNode is not 10, and any other enabled flag is acted on right away.
    /// </summary>
    void Update () {
        if(isThisPlayerActive) {
            if(board.isMoveEnabled && !isHumanPlayer) { //if it's the computer
                int node = ShuffleList(board.AvailableNeighbors(currNodePos), 3);
                Move(node);
            } else if(board.isMoveEnabled && board.lastClickedNode != 10) {
                Move(board.lastClickedNode);
            } else if(board.isAttackEnabled) {
                Attack();
            } else if(board.isPlusOneEnabled) {
                PlusOne();
            } else if(board.isDefendEnabled) {
                Defend();
            } else if(board.isStunEnabled) {
                Stun();
            } else if(board.isAttackFailEnabled) {
                AttackFail();
            } else if(board.isStunActionEnabled) {
                StunAction();
            }
        }
    }

    /// <summary>
    /// Each physics step covers 3 × fixedDeltaTime of the remaining gap, so the token slows as it
    /// nears the target; with a step of 0.02 s, it moves 6% of the gap per step.
    /// </summary>
    void FixedUpdate() {
        Vector3 distance = newPosition - transform.position;
        transform.Translate(distance * Time.fixedDeltaTime * 3f);
    }
}
