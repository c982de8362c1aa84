/*
 * Quits the application when the escape key is pressed.
 */
using UnityEngine;

public class GameManager : MonoBehaviour 
{
	void Update()
	{
		if(Input.GetKeyDown("escape"))
		{
			Application.Quit();
		}
	}

}
