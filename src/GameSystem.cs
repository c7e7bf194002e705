/*
 * Base behaviour for game objects, offering a countdown, whole-unit movement that carries
 * fractional speed forward, facing toward the player or Uncle, a hit cooldown, hit and score
 * popups, state switches and off-screen removal. Its fields are NonSerialized, so Unity neither
 * saves them nor shows them in the inspector.
 */
using UnityEngine;

public class GameSystem : MonoBehaviour {
	[System.NonSerialized] public int step;
	
	[System.NonSerialized] public float timer;
	[System.NonSerialized] public float delay;
	
	[System.NonSerialized] public float direction = 1.0f;
	[System.NonSerialized] public float left = -1.0f;
	[System.NonSerialized] public float right = 1.0f;
	
	[System.NonSerialized] public float hspeed;
	[System.NonSerialized] public float vspeed;
	
	[System.NonSerialized] public bool canHit = true;
	[System.NonSerialized] public float hitDelay = 0.175f;
	[System.NonSerialized] public float hitTimer;
	[System.NonSerialized] public bool hited;
	
	[System.NonSerialized] public float pHitx;
	[System.NonSerialized] public float hitx;
	[System.NonSerialized] public float hity;
	
	[System.NonSerialized] public float score;
	[System.NonSerialized] public float scorex = 14;
	[System.NonSerialized] public float scorey = 76;
	
	[System.NonSerialized] public int state;
	[System.NonSerialized] public int stop = 50;
	[System.NonSerialized] public int endDisappear = 51;
	
	[System.NonSerialized] public bool end;
	
	/// <summary>
	/// Counts down only while positive, so it stops at the first value at or below zero.
	/// </summary>
	public void Timer () {
		if (timer > 0.0f) {
			timer -= Time.deltaTime;
		}
	}
	
	/// <summary>
	/// Moves by whole units only: for hspeed 2.7 it translates 2 and keeps 0.7, and for -1.3 Floor
	/// gives -2, leaving 0.7.
	/// </summary>
	public void Move () {
		if (hspeed <= -1.0f || hspeed >= 1.0f) {
			float intSpeed = Mathf.Floor (hspeed);
			
			transform.Translate (intSpeed, 0, 0);
			
			hspeed -= intSpeed;
		}
		
		if (vspeed <= -1.0f || vspeed >= 1.0f) {
			float intSpeed = Mathf.Floor (vspeed);
			
			transform.Translate (0, intSpeed, 0);
			
			vspeed -= intSpeed;
		}
	}
	
	public void MoveX (float moveX) {
		transform.position = new Vector3 (moveX, transform.position.y, transform.position.z);
	}
	
	public void MoveY (float moveY) {
		transform.position = new Vector3 (transform.position.x, moveY, transform.position.z);
	}
	
	public void DirToPlayer () {
		GameObject player = GameObject.FindWithTag ("Player");
		Vector3 pPos = player.transform.position;
		
		// An equal x counts as left.
		if (pPos.x <= transform.position.x) {
			direction = left;
		} else {
			direction = right;
		}
	}
	
	public void FaceDirection () {
		// Direction is 1 or -1, so this mirrors the object and sets its x scale to unit size.
		transform.localScale = new Vector3 (direction, transform.localScale.y, transform.localScale.z);
	}
	
	public void HitDelay () {
		// Once hitTimer runs out, hitting is allowed again and the timer is zeroed.
		if (canHit == false) {
			if (hitTimer > 0.0f) {
				hitTimer -= 1.0f * Time.deltaTime;
			} else {
				canHit = true;
				hitTimer = 0.0f;
			}
		}
	}
	
	public void HitEff (GameObject pHit) {
		Instantiate (pHit, new Vector3 (transform.position.x + hitx, transform.position.y + hity, -5.0f), transform.rotation).name = "Hit";
	}
	
	public void ScoreDirection () {
		GameObject uncle = GameObject.Find ("Uncle");
		Vector3 uncPos = uncle.transform.position;
		
		if (uncPos.x <= transform.position.x) {
			direction = left;
		} else {
			direction = right;
		}
		
		// With Uncle on the left, direction -1 keeps scorex at 14; on the right it becomes -14,
		// putting the popup on the side away from Uncle.
		scorex = scorex * direction * -1.0f;
	}
	
	public void Score (GameObject pScoreGet, float pScore) {
		GameObject scoreObj = Instantiate (pScoreGet, new Vector3 (transform.position.x + scorex, transform.position.y + scorey, 20.0f), transform.rotation) as GameObject;
		
		scoreObj.name = "Score";
		
		// pScoreGet needs a ScoreGet component, or GetComponent returns null here.
		scoreObj.GetComponent<ScoreGet> ().score = pScore;
	}
	
	public void ToStop () {
		state = stop;
	}
	
	public void ToEndDisappear () {
		state = endDisappear;
	}
	
	public void OutScreen () {
		GameObject mainCamera = GameObject.FindWithTag ("MainCamera");
		Vector3 myPos = transform.position;
		
		// Removes the object once it is more than 960 units left or right of the camera.
		if (myPos.x < mainCamera.transform.position.x - 960.0f || myPos.x > mainCamera.transform.position.x + 960.0f) {
			Destroy (gameObject);
		}
	}
}
