/*
 * Draws the splash texture at the top-left and loads MainMenu once more than timeDelay seconds
 * have built up.
 */
using UnityEngine;

public class Splash : MonoBehaviour {	
	public Texture background;
	public float timeDelay = 2.0f;
	
	float time;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		if(time > timeDelay)
		{
			Application.LoadLevel("MainMenu");
		}
	}
	
	void OnGUI()
	{	
		GUI.DrawTexture(new Rect(0, 0, background.width, background.height), background);
	}
}
