/*
 * Shows a score label. Start adds the value in score to the shared total and picks the matching
 * sprite. The label is held for a quarter second, then faded out at six alpha units per second,
 * and the object is destroyed.
 */
using UnityEngine;
public class ScoreGet : GameSystem
{
	public exSprite sp;
	bool disappear;
	/// <summary>
	/// The spawner must set this before Start runs, because Start is the only place it is read.
	/// </summary>
	[System.NonSerialized]
	public float score;
	void Start()
	{
		timer = 0.25f;
		// Only the listed amounts are recognised. Any other value adds nothing and keeps the
		// current sprite, but the label still holds, fades and is destroyed.
		if(score == 100)
		{
			Data.score += 100;
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("Score100"), false);
		}
		else if(score == 200)
		{
			Data.score += 200;
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("Score200"), false);
		}
		else if(score == 300)
		{
			Data.score += 300;
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("Score300"), false);
		}
		else if(score == 400)
		{
			Data.score += 400;
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("Score400"), false);
		}
		else if(score == 500)
		{
			Data.score += 500;
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("Score500"), false);
		}
		else if(score == 600)
		{
			Data.score += 600;
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("Score600"), false);
		}
		else if(score == 800)
		{
			Data.score += 800;
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("Score800"), false);
		}
		else if(score == 1000)
		{
			Data.score += 1000;
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("Score1000"), false);
		}
		else if(score == 2000)
		{
			Data.score += 2000;
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("Score2000"), false);
		}
		else if(score == 3000)
		{
			Data.score += 3000;
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("Score3000"), false);
		}
		else if(score == 4000)
		{
			Data.score += 4000;
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("Score4000"), false);
		}
		else if(score == 5000)
		{
			Data.score += 5000;
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("Score5000"), false);
		}
		else if(score == 10000)
		{
			Data.score += 10000;
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("Score10000"), false);
		}
		else if(score == 20000)
		{
			Data.score += 20000;
			sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("Score20000"), false);
		}
	}
	void Update()
	{
		if(!disappear)
		{
			if(timer > 0.0f)
			{
				timer -= Time.deltaTime;
			}
			else
			{
				disappear = true;
			}
		}
		// This is checked in the same frame the hold ends, so the fade starts at once. At six
		// units per second, a fully opaque label vanishes in about 0.17 seconds.
		if(disappear)
		{
			if(sp.color.a > 0.0f)
			{
				sp.color = new Color(1.0f, 1.0f, 1.0f, sp.color.a - 6.0f *
														Time.deltaTime);
			}
			else
			{
				Destroy(gameObject);
			}
		}
	}
}
