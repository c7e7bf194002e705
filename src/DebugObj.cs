using UnityEngine;

public class DebugObj : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Keypad4)) // kill enemy
		{
			// Subtracting 999 drives the foe's health at or below zero in one press.
			Data.enemyHP -= 999;
		}
	}
}
