/*
 * Marks the card selected when it is clicked; nothing here resets it after Start.
 */
using UnityEngine;

public class StateCard : MonoBehaviour {

    public bool isSelected;

	// Use this for initialization
	void Start () {
        isSelected = false;
	}

    private void OnMouseDown() {
        isSelected = true;
    }
}
