using UnityEngine;
public class Cycle : MonoBehaviour
{
	public exSpriteFont spFnt;
	void Start()
	{
		// Set at Start and again when Update caps the loop count; other changes are not shown
		// until the object restarts.
		spFnt.text = "" + Data.cycle;
	}
	void Update()
	{
		// Loop count is held at most 9, the single digit the display has room for.
		if(Data.cycle > 9)
		{
			Data.cycle = 9;
			spFnt.text = "" + Data.cycle;
		}
	}
}
