/*
 * Plays the attached AudioSource once, when this object starts.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour {

	// Use this for initialization
	void Start () {
		audio.Play();
	}
	
	// Update is called once per frame
	void Update () {

	}
}
