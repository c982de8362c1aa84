/*
 * Draws Play and Quit buttons; Play loads the Main scene, Quit exits.
 */
using UnityEngine;

public class Menu : MonoBehaviour 
{

	void OnGUI () 
	{
		bool play = GUI.Button(new Rect(700, 500, 200, 100), "Play");
		bool quit = GUI.Button(new Rect(700, 650, 200, 100), "Quit");
		if(play == true)
		{
			Application.LoadLevel("Main");
		}
		if(quit == true)
		{
			Application.Quit();
		}
	}
}
