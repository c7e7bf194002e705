/*
 * Destroys its object as soon as the attached AudioSource is not playing, including when it never
 * started.
 */
using UnityEngine;
public class SndObjDest : MonoBehaviour
{
	void Update()
	{
		if(!audio.isPlaying)
		{
			Destroy(gameObject);
		}
	}
}
