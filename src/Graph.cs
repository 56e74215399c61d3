/*
 * Models the seven-spot board as a fixed 7×7 adjacency matrix plus an occupancy flag per spot, and
 * recolours the spot objects to show moves and action results. ChangeOccupiedNode records
 * positions. AvailableNeighbors lists adjacent free spots, GetEnemyNode finds the other occupied
 * spot, and the Show methods swap materials by spot index. Clicks arrive as MouseDownOnNode.
 */
using UnityEngine;
using System.Collections.Generic;

public class Graph : MonoBehaviour
{
    /// <summary>
    /// nodes[a][b] is true when spots a and b are joined, and every edge is stored in both
    /// directions.
    /// </summary>
    private bool[][] nodes;
    /// <summary>
    /// Holds the spot index of the last click while moving is enabled, otherwise 10, which lies
    /// outside the board's 0–6 range.
    /// </summary>
    public int lastClickedNode;
	private bool[] occupiedNodes;

    /// <summary>
    /// Indexed by spot id, so it needs at least seven entries in the same order as the matrix.
    /// </summary>
    public GameObject[] nodesObj;

    public bool isMoveEnabled;
    public bool isAttackEnabled;
    public bool isPlusOneEnabled;
    public bool isDefendEnabled;
    public bool isStunEnabled;
    public bool isAttackFailEnabled;
    public bool isStunActionEnabled;

    // material of nodes where you can move
    public Material availableNodeMaterial;
    public Material normalNodeMaterial;

    // material for current player node
    public Material currentPlayerMaterial;
    // material for current player after playing defense
    public Material currentDefendMaterial;
    // material for current player after playing plus one
    public Material currentPlusOneMaterial;
    // material for enemy player after attack
    public Material currentEnemyMaterial;
    // material for enemy player after being stunned
    public Material currentEnemyStunMaterial;
    // material for enemy player after attack failed
    public Material currentAttackFailMaterial;
    public Material currentStunActionMaterial;
    // material for next player to play
    public Material nextPlayerMaterial;

    // Use this for initialization
    void Start()
    {
        nodes = new bool[7][];
        for (int i = 0; i < nodes.Length; i++)
        {
            nodes[i] = new bool[7];
        }

        // The edges are 0-1, 0-2, 1-3, 1-4, 2-3, 2-5, 3-4, 3-5, 4-6 and 5-6. Spot 3 has four
        // neighbours, spots 0 and 6 have two, and the rest have three.
        nodes[0][1] = true;
        nodes[0][2] = true;
        
        nodes[1][0] = true;
        nodes[1][3] = true;
        nodes[1][4] = true;
        
        nodes[2][0] = true;
        nodes[2][3] = true;
        nodes[2][5] = true;
        
        nodes[3][1] = true;
        nodes[3][2] = true;
        nodes[3][4] = true;
        nodes[3][5] = true;
        
        nodes[4][1] = true;
        nodes[4][3] = true;
        nodes[4][6] = true;
        
        nodes[5][2] = true;
        nodes[5][3] = true;
        nodes[5][6] = true;
        
        nodes[6][4] = true;
        nodes[6][5] = true;

        // All spots start free; none is occupied until ChangeOccupiedNode runs.
        occupiedNodes = new bool[7];
    }

    public bool HasEdge(int n1, int n2)
    {
        // Indices outside 0–6 throw IndexOutOfRangeException.
        return nodes[n1][n2];
    }

    public List<int> AvailableNeighbors(int playerPos)
    {
        List<int> availableNeighbors = new List<int>();
        // Example: from spot 3 with the enemy on 4, edges lead to 1, 2, 4 and 5. Spot 4 is dropped
        // as occupied, giving [1, 2, 5].
        for (int i = 0; i < nodes[playerPos].Length; i++)
        {
            if (HasEdge(playerPos, i) && !occupiedNodes[i]) {
                availableNeighbors.Add(i);
            }
        }
        return availableNeighbors;
    }

    public void ShowAvailableMoves(int currentNode)
    {
        // Resetting first lets the current spot and the free neighbours be painted over plain
        // nodes; doing it later would wipe them.
        ResetNodeColors();
        ShowCurrPlayerPos(currentNode);
        List<int> neighbors = AvailableNeighbors(currentNode);
        foreach (int n in neighbors)
        {
            nodesObj[n].renderer.material = availableNodeMaterial;
        }
    }

    public void ShowCurrPlayerPos(int currentNode)
    {
        nodesObj[currentNode].renderer.material = currentPlayerMaterial;
    }

    public void ShowDefend(int currentNode)
    {
        nodesObj[currentNode].renderer.material = currentDefendMaterial;
    }

    public void ShowPlusOne(int currentNode)
    {
        nodesObj[currentNode].renderer.material = currentPlusOneMaterial;
    }

    public int GetEnemyNode(int currPlayerNode)
    {
		for (int i = 0; i < occupiedNodes.Length; i++)
		{
			if(occupiedNodes[i] && i != currPlayerNode)
			{
				return i;
			}
		}
		// Returns the caller's own spot when no other spot is occupied, so the enemy Show methods
		// then recolour that spot.
		return currPlayerNode;
    }

    public void ShowEnemyHit(int currentNode)
    {
        int enemy = GetEnemyNode(currentNode);
        nodesObj[enemy].renderer.material = currentEnemyMaterial;
    }

    public void ShowEnemyStun(int currentNode)
    {
        int enemy = GetEnemyNode(currentNode);
        nodesObj[enemy].renderer.material = currentEnemyStunMaterial;
    }

    public void ShowEnemyAttackFail(int currentNode)
    {
        nodesObj[currentNode].renderer.material = currentAttackFailMaterial;
    }

    public void ShowEnemyStunAction(int currentNode)
    {
        nodesObj[currentNode].renderer.material = currentStunActionMaterial;
    }

	public void ChangeOccupiedNode(int currentNode, int newNode)
	{
		// Clearing before setting means a move to the same spot leaves it occupied.
		occupiedNodes [currentNode] = false;
		occupiedNodes [newNode] = true;
	}

    public void ResetNodeColors()
    {
        for (int i = 0; i < nodesObj.Length; i++)
        {
            nodesObj[i].renderer.material = normalNodeMaterial;
        }
    }

    

    void MouseOverNode(int nodeID)
    {

    }

    void MouseDownOnNode(int nodeID)
    {
        if (isMoveEnabled)
        {
            this.lastClickedNode = nodeID;
        } else
        {
            this.lastClickedNode = 10;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
