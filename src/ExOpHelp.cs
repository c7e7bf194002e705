using UnityEngine;

/// <summary>
/// Blinks the object by flattening its x scale to zero. It stays visible for the first second, then
/// alternates 0.2 s hidden and 0.4 s shown.
/// </summary>
public class ExOpHelp : GameSystem
{
	bool appear = true;
	float appearDelay = 0.4f;
	float disappearDelay = 0.2f;
	
	void Start()
	{
		timer = 1;
	}
	
	void Update()
	{
		// Counts down directly instead of calling Timer().
		timer -= Time.deltaTime;
		if (timer <= 0)
		{
			if (appear)
			{
				appear = false;
				timer = disappearDelay;
				transform.localScale = new Vector3(0, 1, 1);
			}
			else
			{
				appear = true;
				timer = appearDelay;
				transform.localScale = new Vector3(1, 1, 1);
			}
		}
	}
}
