/*
 * When its collider is clicked, sends MouseDownOnNode with this spot's nodeID up the hierarchy,
 * where Graph can record it.
 */
using UnityEngine;

public class Nodes : MonoBehaviour
{
	public int nodeID;
    // Use this for initialization
    void Start ()
	{
	
	}


	void OnMouseOver()
	{
	}
	
	void OnMouseDown()
	{

		SendMessageUpwards("MouseDownOnNode", nodeID);
		Debug.Log("Node " + nodeID + "was pressed.");

	}

	void Update ()
	{
		
	}
}
