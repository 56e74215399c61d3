/*
 * When its collider is clicked, sends CardsChosen to the parent object's components, such as
 * CardsLoop.
 */
using UnityEngine;

public class OkButton : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{

	}

	void OnMouseDown()
	{
		//send this to parent
		Transform parent = this.gameObject.transform.parent;
		parent.SendMessage ("CardsChosen");

	}
}
