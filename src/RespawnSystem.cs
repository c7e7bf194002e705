/*
 * Spawns groups of ground enemies, knives and overhead hazards by instantiating the prefabs passed
 * to each public Rspn method, placing them relative to this object's x position. The private
 * helpers EnemyDir and ExEnemyDir write respawnX and respawnDir, and Enemy2-4 and ExEnemy2-4 also
 * write the spacings respawnDist1-3. Each spawner reads these fields right after the helper call
 * and puts a follower at respawnX + spacing * respawnDir * -1. Because the values live in shared
 * fields, a spawner must call the helper for a slot before reading them. The spacing helpers must
 * also run in the order 2, 3, 4, since each adds onto the previous spacing. NonHumanPos and
 * NonHumanPos2 pick the x for hazards spawned at height 80; Unity's integer Random.Range excludes
 * its upper bound, so Range(0, 3) yields 0, 1 or 2.
 */
using UnityEngine;

/// <summary>
/// Every public method here instantiates and names its objects in one call and keeps no per-spawn
/// state afterwards; only the scratch fields below carry values from a helper to the spawner that
/// called it.
/// </summary>
public class RespawnSystem : GameSystem {
	
	/***************************************
	 * Declarations
	 **************************************/
	
	
	
	[System.NonSerialized] public float bordRspnLeft;
	/// <summary>
	/// Together with bordRspnLeft, this bounds the zone where the spawn side is picked at random;
	/// beyond either border EnemyDir and ExEnemyDir force the side. Both are set from outside,
	/// since nothing in this class assigns them.
	/// </summary>
	[System.NonSerialized] public float bordRspnRight;
	/// <summary>
	/// Scratch x of the lead spawn in a group, overwritten by every direction helper and by the
	/// NonHuman position helpers.
	/// </summary>
	[System.NonSerialized] public float respawnX;
	
	/// <summary>
	/// Direction value copied into each spawned enemy, and also the sign factor in the follower
	/// offset respawnDist * respawnDir * -1; it holds either the inherited right or left value.
	/// </summary>
	[System.NonSerialized] public float respawnDir;
	/// <summary>
	/// Spacing of the second spawn from respawnX; respawnDist2 and respawnDist3 are cumulative,
	/// each being the previous spacing plus a new gap, so followers never overlap one another.
	/// </summary>
	[System.NonSerialized] public float respawnDist1;
	[System.NonSerialized] public float respawnDist2;
	[System.NonSerialized] public float respawnDist3;
	/// <summary>
	/// Set once a KnifeMan has been placed during the current call, so that the later slots in that
	/// call fall back to non-knife spawns; each knife spawner clears it at both start and end.
	/// </summary>
	[System.NonSerialized] public bool knifeManed;
	/// <summary>
	/// A child replaces a man when Random.Range(0, rateChild) returns 0, so the default 4 gives a 1
	/// in 4 chance per slot. The knife mixes draw from 0 to rateChild instead, with one extra
	/// outcome.
	/// </summary>
	[System.NonSerialized] public int rateChild = 4;
	
	
	/***************************************
	 * Respawns
	 **************************************/
	

	/***************************************
	 * Enemy1
	 **************************************/
	void Enemy1 (){
		// The lead slot needs only a side and x; no spacing is involved because it spawns exactly
		// at respawnX.
		EnemyDir();
	}
	
	/***************************************
	 * Enemy2
	 **************************************/
	void Enemy2 (){
		EnemyDir();
		
		// A roll of 0 (one chance in three) packs the second spawn at the minimum spacing of 28.
		// Otherwise the spacing is drawn from 28 to 128 and rounded to a whole number.
		int rspnOneMore = Random.Range(0, 3);
		if (rspnOneMore == 0){
			respawnDist1 = 28;
		} else{
			respawnDist1 = Random.Range(28f, 128f);
			respawnDist1 = Mathf.Round(respawnDist1);
		}
	}
	
	/***************************************
	 * Enemy3
	 **************************************/
	void Enemy3 (){
		EnemyDir();
		
		// Same roll as Enemy2, but the gap is added onto respawnDist1. For example, a respawnDist1
		// of 60 and a gap of 28 give 88, which keeps the third spawn beyond the second.
		int rspnOneMore = Random.Range(0, 3);
		if (rspnOneMore == 0){
			respawnDist2 = 28 + respawnDist1;
		} else{
			respawnDist2 = Random.Range(28f, 128f);
			respawnDist2 = Mathf.Round(respawnDist2) + respawnDist1;
		}
	}
	
	/***************************************
	 * Enemy4
	 **************************************/
	void Enemy4 (){
		EnemyDir();
		
		// Requires that Enemy3 ran first in the same group, since it builds on respawnDist2; a
		// stale respawnDist2 from an earlier group would otherwise leak in.
		int rspnOneMore = Random.Range(0, 3);
		if (rspnOneMore == 0){
			respawnDist3 = 28 + respawnDist2;
		} else{
			respawnDist3 = Random.Range(28f, 128f);
			respawnDist3 = Mathf.Round(respawnDist3) + respawnDist2;
		}
	}
	
	/***************************************
	 * Enemy Direction
	 **************************************/
	void EnemyDir (){
		// Past the right border, the spawn point is 330 units left of this object and faces right.
		// For example, x = 500 with bordRspnRight = 400 gives respawnX = 170.
		if (transform.position.x > bordRspnRight){
			respawnX = transform.position.x - 320-10;
			respawnDir = right;
		} else if (transform.position.x < bordRspnLeft){
			respawnX = transform.position.x + 320+10;
			respawnDir = left;
		
		} else{
			// Between the borders, a fair coin picks the side. Because every Enemy helper calls
			// this again, each slot in a group can land on a different side from the one before
			// it.
			int chooteDir = Random.Range (0, 2);
			if (chooteDir == 0){
				respawnX = transform.position.x - 320-10;
				respawnDir = right;
			} else if (chooteDir == 1){
				respawnX = transform.position.x + 320+10;
				respawnDir = left;
			}
		}
	}
	
	/***************************************
	 * Respawn Man Start
	 **************************************/
	public void RspnManStart(GameObject pEnemy){
		// The opening wave uses fixed spacings of 160 and 208 instead of random ones. Enemy1 runs
		// again before each man, so in the middle zone each man picks its own side.
		Enemy1 ();
		GameObject Man1 = Instantiate( pEnemy, new Vector3(respawnX, -80, transform.position.z), transform.rotation) as GameObject;
			Man1.name = "Man";
			// The prefab must carry a Man component; GetComponent returns null otherwise and this
			// assignment throws.
			Man1.GetComponent<Man>().direction = respawnDir;
		
		Enemy1 ();
		respawnDist1 = 160;
		// Offset is respawnDist1 * respawnDir * -1, so the follower sits on the opposite sign of
		// respawnDir from the lead x, at distance 160 times the direction's magnitude.
		GameObject Man2 = Instantiate( pEnemy, new Vector3(respawnX +respawnDist1*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
			Man2.name = "Man";
			Man2.GetComponent<Man>().direction = respawnDir;
		
		Enemy1 ();
		// The 208 is measured from the respawnX just chosen by the preceding Enemy1, not from the
		// first man's position.
		respawnDist2 = 208;
		GameObject Man3 = Instantiate( pEnemy, new Vector3(respawnX +respawnDist2*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
			Man3.name = "Man";
			Man3.GetComponent<Man>().direction = respawnDir;
	}
	
	
	/***************************************
	 * Respawn Man 1
	 **************************************/
	public void RspnMan1(GameObject pEnemy){
		// Three men with random spacing; Enemy2 and Enemy3 must follow in this order because
		// respawnDist2 is built from the respawnDist1 set just before it.
		Enemy1 ();
		GameObject Man1 = Instantiate( pEnemy, new Vector3(respawnX, -80, transform.position.z), transform.rotation) as GameObject;
			Man1.name = "Man";
			Man1.GetComponent<Man>().direction = respawnDir;
		
		Enemy2 ();
		// respawnX and respawnDir here come from the EnemyDir call inside Enemy2, not from the
		// first man's side.
		GameObject Man2 = Instantiate( pEnemy, new Vector3(respawnX +respawnDist1*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
			Man2.name = "Man";
			Man2.GetComponent<Man>().direction = respawnDir;
		
		Enemy3 ();
		GameObject Man3 = Instantiate( pEnemy, new Vector3(respawnX + respawnDist2*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
			Man3.name = "Man";
			Man3.GetComponent<Man>().direction = respawnDir;
	}
	
	
	
	/***************************************
	 * Respawn Man-Knife 1
	 **************************************/
	public void RspnManKnife1(GameObject pEnemy1, GameObject pEnemy2){
		
		// Clearing this first means the first slot below always rolls; the second and third slots
		// then depend on whether a KnifeMan was already placed.
		knifeManed = false;
		
		Enemy1 ();
		if (!knifeManed){
			// Exactly one KnifeMan comes out of each call. It lands on slot one with chance 1/2,
			// on slot two with 1/4 and, if neither roll hits, on slot three with 1/4.
			int oneOfEnemy = Random.Range (0, 2);
			if (oneOfEnemy == 0){
				GameObject Man1 = Instantiate( pEnemy1, new Vector3(respawnX, -80, transform.position.z), transform.rotation) as GameObject;
					Man1.name = "Man";
					Man1.GetComponent<Man>().direction = respawnDir;
			} else if (oneOfEnemy == 1){
				knifeManed = true;
					GameObject manKnife1 = Instantiate( pEnemy2, new Vector3(respawnX, -80, transform.position.z), transform.rotation) as GameObject;
					manKnife1.name = "KnifeMan";
					manKnife1.GetComponent<KnifeMan>().direction = respawnDir;
			}
		}
		
		Enemy2 ();
		if (!knifeManed){
			int oneOfEnemy2 = Random.Range (0, 2);
			if (oneOfEnemy2 == 0){
				GameObject Man2 = Instantiate( pEnemy1, new Vector3(respawnX +respawnDist1*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
					Man2.name = "Man";
					Man2.GetComponent<Man>().direction = respawnDir;
			} else if (oneOfEnemy2 == 1){
					knifeManed = true;
					GameObject manKnife2 = Instantiate( pEnemy2, new Vector3(respawnX +respawnDist1*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
					manKnife2.name = "KnifeMan";
					manKnife2.GetComponent<KnifeMan>().direction = respawnDir;
			}
		
		} else {
			// After a KnifeMan in slot one, the second slot is always a plain Man.
			GameObject Man2 = Instantiate( pEnemy1, new Vector3(respawnX +respawnDist1*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				Man2.name = "Man";
				Man2.GetComponent<Man>().direction = respawnDir;
		}
		
		
		Enemy3 ();
		// Reaching this with the flag still false means neither earlier roll produced a KnifeMan,
		// so the last slot is forced to be one.
		if (!knifeManed){
			GameObject manKnife3 = Instantiate( pEnemy2, new Vector3(respawnX + respawnDist2*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				manKnife3.name = "KnifeMan";
			manKnife3.GetComponent<KnifeMan>().direction = respawnDir;
		} else {
			GameObject Man3 = Instantiate( pEnemy1, new Vector3(respawnX + respawnDist2*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
			Man3.name = "Man";
			Man3.GetComponent<Man>().direction = respawnDir;
		}
		
		// Left cleared so that no value carries over into a later call or another knife spawner.
		knifeManed = false;
	}
	
	
	
	
	/***************************************
	 * Respawn Knife
	 **************************************/
	public void RspnKnife(GameObject pKnife){
		
		Enemy1();
		// A fair coin chooses between two spawn heights, 60 or 16 above the ground line at -80.
		// The knife uses the direction of the side chosen by Enemy1.
		int NumKnife = Random.Range (0, 2);
		if (NumKnife == 0){
			float hHight = 60;
		// The knife is placed at a fixed z of -5 rather than at this object's z, unlike the ground
		// enemies.
		GameObject Knife1 = Instantiate (pKnife, new Vector3 (respawnX, -80 + hHight, -5), transform.rotation) as GameObject; 
		Knife1.name = "Knife";
		Knife1.GetComponent<Knife>().direction = respawnDir;
		} else if (NumKnife == 1){
			float lHeight = 16;
		GameObject Knife2 = Instantiate (pKnife, new Vector3 (respawnX, -80 + lHeight, -5), transform.rotation) as GameObject; 
		Knife2.name = "Knife";
		Knife2.GetComponent<Knife>().direction = respawnDir;
		}
		
	}
	
	
	
	/***************************************
	 * Respawn Snake Start
	 **************************************/
	public void RspnSnakeStart(GameObject pEnemy){
		// The opening snake uses a fixed offset of 96 and no randomness; it is placed at height 80
		// and z 10 like the other hazards.
		respawnX = transform.position.x + 96;
			
		GameObject Snake1 = Instantiate(pEnemy, new Vector3(respawnX, 80, 10), transform.rotation) as GameObject;
			Snake1.name = "SnakeDown";
	}
	
	
	/***************************************
	 * Non human position
	 **************************************/
	void NonHumanPos (){
		// Values 2 and 3 both fall into the last branch, so the chances are 1/4 for the fixed
		// offset, 1/4 for the wide band and 1/2 for the narrow band.
		int posNH = Random.Range(0,4);
		if (posNH == 0){
			respawnX = transform.position.x +104;
		} else if (posNH == 1){
			// Wide band from 192 behind to 288 ahead of this object. For example, x = 1000 gives a
			// float between 808 and 1288, which the caller then rounds.
			respawnX = Random.Range(transform.position.x -192, transform.position.x +288);
		} else {
			// Narrow band from 104 to 288 ahead of this object; for x = 1000 that is 1104 to 1288.
			respawnX = Random.Range(transform.position.x +104, transform.position.x +288);
		}
	}
	
	
	/***************************************
	 * Respawn Snake
	 **************************************/
	public void RspnSnake(GameObject pEnemy){
		NonHumanPos ();
		// Rounding to a whole x is done by each caller after the position helper, not inside
		// NonHumanPos itself.
		respawnX = Mathf.Round(respawnX);
		
		GameObject Snake1 = Instantiate(pEnemy, new Vector3(respawnX, 80, 10), transform.rotation) as GameObject;
			Snake1.name = "SnakeDown";
	}
	
	
	/***************************************
	 * Respawn Dragon
	 **************************************/
	public void RspnDragon(GameObject pEnemy){
		// Same placement rule as the snake; only the prefab and the assigned name differ.
		NonHumanPos ();
		respawnX = Mathf.Round(respawnX);
		
		GameObject Dragon1 = Instantiate(pEnemy, new Vector3(respawnX, 80, 10), transform.rotation) as GameObject;
			Dragon1.name = "DragonDown";
	}
	
	
	/***************************************
	 * Respawn Bomb
	 **************************************/
	public void RspnBomb(GameObject pEnemy){
		// Same placement and height as the snake and dragon; the bomb only has its name set, with
		// no direction, because no component is assigned here.
		NonHumanPos ();
		respawnX = Mathf.Round(respawnX);
		
		GameObject Bomb1 = Instantiate(pEnemy, new Vector3(respawnX, 80, 10), transform.rotation) as GameObject;
			Bomb1.name = "Bomb";
	}
	

	/***************************************
	 * Respawn man-child 1
	 **************************************/
	public void RspnManChild1(GameObject pEnemy1, GameObject pEnemy2){
		
		Enemy1 ();
		// With rateChild = 4, a draw of 0 (one chance in four) gives a Child, and 1 to 3 give a
		// Man; each slot rolls independently.
		int oneOfEnemy = Random.Range (0, rateChild);
		if (oneOfEnemy == 0){
			GameObject child1 = Instantiate( pEnemy2, new Vector3(respawnX, -80, transform.position.z), transform.rotation) as GameObject;
				child1.name = "Child";
				child1.GetComponent<Child>().direction = respawnDir;
		} else {
			GameObject man1 = Instantiate( pEnemy1, new Vector3(respawnX, -80, transform.position.z), transform.rotation) as GameObject;
				man1.name = "Man";
				man1.GetComponent<Man>().direction = respawnDir;
		}
		
		// Enemy2 picks a new side and respawnDist1 before this roll, so the roll only decides the
		// type, not the position.
		Enemy2 ();
		oneOfEnemy = Random.Range (0, rateChild);
		if (oneOfEnemy == 0){
			GameObject child2 = Instantiate( pEnemy2, new Vector3(respawnX +respawnDist1*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				child2.name = "Child";
				child2.GetComponent<Child>().direction = respawnDir;
		} else {
			GameObject man2 = Instantiate( pEnemy1, new Vector3(respawnX +respawnDist1*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				man2.name = "Man";
				man2.GetComponent<Man>().direction = respawnDir;
		}
		
		Enemy3 ();
		oneOfEnemy = Random.Range (0, rateChild);
		if (oneOfEnemy == 0){
			GameObject child3 = Instantiate( pEnemy2, new Vector3(respawnX + respawnDist2*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				child3.name = "Child";
				child3.GetComponent<Child>().direction = respawnDir;
		} else {
			GameObject man3 = Instantiate( pEnemy1, new Vector3(respawnX + respawnDist2*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				man3.name = "Man";
				man3.GetComponent<Man>().direction = respawnDir;
		}
		
	}
	
	
	/***************************************
	 * Respawn Man-Child-Knife 1
	 **************************************/
	public void RspnManChildKnife1(GameObject pEnemy1, GameObject pEnemy2, GameObject pEnemy3){
		
		knifeManed = false;
		
		Enemy1 ();
		if (!knifeManed){
			// Draws 0 to rateChild. With the default 4, the draws 0-2 give a Man (3/5), 3 a Child
			// (1/5) and 4 the KnifeMan (1/5). Any draw above 4, possible only when rateChild
			// exceeds 4, matches no branch and leaves the slot empty.
			int oneOfEnemy = Random.Range (0, rateChild +1);
			if (oneOfEnemy >= 0 && oneOfEnemy <= 2){
				GameObject Man1 = Instantiate( pEnemy1, new Vector3(respawnX, -80, transform.position.z), transform.rotation) as GameObject;
					Man1.name = "Man";
				Man1.GetComponent<Man>().direction = respawnDir;
			} else if (oneOfEnemy == 3){
				GameObject child1 = Instantiate( pEnemy2, new Vector3(respawnX, -80, transform.position.z), transform.rotation) as GameObject;
					child1.name = "Child";
				child1.GetComponent<Child>().direction = respawnDir;
				
			} else if (oneOfEnemy == 4) {
				knifeManed = true;
					GameObject manKnife1 = Instantiate( pEnemy3, new Vector3(respawnX, -80, transform.position.z), transform.rotation) as GameObject;
					manKnife1.name = "KnifeMan";
					manKnife1.GetComponent<KnifeMan>().direction = respawnDir;
			}
		}
		
		Enemy2 ();
		// There is no else here. When slot one produced the KnifeMan, no enemy is spawned at the
		// second slot, and the call yields two enemies instead of three.
		if (!knifeManed){
			int oneOfEnemy = Random.Range (0, rateChild +1);
			if (oneOfEnemy >= 0 && oneOfEnemy <= 2){
				GameObject Man2 = Instantiate( pEnemy1, new Vector3(respawnX +respawnDist1*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
					Man2.name = "Man";
				Man2.GetComponent<Man>().direction = respawnDir;
			} else if (oneOfEnemy == 3){
				GameObject child2 = Instantiate( pEnemy2, new Vector3(respawnX +respawnDist1*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
					child2.name = "Child";
				child2.GetComponent<Child>().direction = respawnDir;
			} else if (oneOfEnemy == 4){
					knifeManed = true;
					GameObject manKnife2 = Instantiate( pEnemy3, new Vector3(respawnX +respawnDist1*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
					manKnife2.name = "KnifeMan";
					manKnife2.GetComponent<KnifeMan>().direction = respawnDir;
			}
		}
		
		Enemy3 ();
		// With no KnifeMan so far the last slot is forced to be one, so a call places at most one
		// KnifeMan.
		if (!knifeManed){
			GameObject manKnife3 = Instantiate( pEnemy3, new Vector3(respawnX + respawnDist2*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				manKnife3.name = "KnifeMan";
			manKnife3.GetComponent<KnifeMan>().direction = respawnDir;
		} else {
			// Once the KnifeMan exists, this slot uses the plain man/child roll with its 1 in
			// rateChild child chance.
			int oneOfEnemy = Random.Range (0, rateChild);
			if (oneOfEnemy == 0){
				GameObject child3 = Instantiate( pEnemy2, new Vector3(respawnX + respawnDist2*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				child3.name = "Child";
				child3.GetComponent<Child>().direction = respawnDir;
			} else {
			GameObject Man3 = Instantiate( pEnemy1, new Vector3(respawnX + respawnDist2*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
			Man3.name = "Man";
			Man3.GetComponent<Man>().direction = respawnDir;
			}
		}
		
		// Cleared so that RspnManKnife1 and RspnManChildKnife2 start from a known state even if
		// they skip their own reset.
		knifeManed = false;
	}
	
	/***************************************
	 * Respawn Man-Child Start
	 **************************************/
	public void RspnManChildStart(GameObject pEnemy1, GameObject pEnemy2){
		// Fixed spacings of 160, 208 and 368, each measured from the respawnX of its own Enemy1
		// call. The first spawn is always a Man and the second always a Child.
		Enemy1 ();
		GameObject man = Instantiate( pEnemy1, new Vector3(respawnX, -80, transform.position.z), transform.rotation) as GameObject;
			man.name = "Man";
			man.GetComponent<Man>().direction = respawnDir;
		
		// Only Enemy1 is used here, so the fixed respawnDist1 written next is not overwritten by a
		// random spacing.
		Enemy1 ();
		respawnDist1 = 160;
		GameObject child1 = Instantiate( pEnemy2, new Vector3(respawnX +respawnDist1*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
			child1.name = "Child";
			child1.GetComponent<Child>().direction = respawnDir;
		
		// From this slot on, the type is random again, with a Child on a 0 draw from
		// Random.Range(0, rateChild).
		Enemy1 ();
		respawnDist2 = 208;
		int oneOfEnemy = Random.Range (0, rateChild);
		if (oneOfEnemy == 0){
			GameObject child2 = Instantiate( pEnemy2, new Vector3(respawnX +respawnDist2*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				child2.name = "Child";
				child2.GetComponent<Child>().direction = respawnDir;
		} else {
			GameObject man2 = Instantiate( pEnemy1, new Vector3(respawnX +respawnDist2*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				man2.name = "Man";
				man2.GetComponent<Man>().direction = respawnDir;
		}
		
		Enemy1();
		// The 368 spacing skips the cumulative helpers entirely, so the gap to the 208 slot is 160
		// only when both slots chose the same side.
		respawnDist3 = 368;
		oneOfEnemy = Random.Range (0, rateChild);
		if (oneOfEnemy == 0){
			GameObject child3 = Instantiate( pEnemy2, new Vector3(respawnX +respawnDist3*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				child3.name = "Child";
				child3.GetComponent<Child>().direction = respawnDir;
		} else {
			GameObject man3 = Instantiate( pEnemy1, new Vector3(respawnX +respawnDist3*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				man3.name = "Man";
				man3.GetComponent<Man>().direction = respawnDir;
		}
	}

	
	/***************************************
	 * Respawn Man-Child 2
	 **************************************/
	public void RspnManChild2(GameObject pEnemy1, GameObject pEnemy2){
		// Four-enemy version of RspnManChild1; Enemy4 extends the cumulative spacing to
		// respawnDist3 for the fourth slot.
		Enemy1 ();
		int oneOfEnemy = Random.Range (0, rateChild);
		if (oneOfEnemy == 0){
			GameObject child1 = Instantiate( pEnemy2, new Vector3(respawnX, -80, transform.position.z), transform.rotation) as GameObject;
				child1.name = "Child";
				child1.GetComponent<Child>().direction = respawnDir;
		} else {
			GameObject man1 = Instantiate( pEnemy1, new Vector3(respawnX, -80, transform.position.z), transform.rotation) as GameObject;
				man1.name = "Man";
				man1.GetComponent<Man>().direction = respawnDir;
		}
		
		Enemy2 ();
		oneOfEnemy = Random.Range (0, rateChild);
		if (oneOfEnemy == 0){
			GameObject child2 = Instantiate( pEnemy2, new Vector3(respawnX +respawnDist1*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				child2.name = "Child";
				child2.GetComponent<Child>().direction = respawnDir;
		} else {
			GameObject man2 = Instantiate( pEnemy1, new Vector3(respawnX +respawnDist1*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				man2.name = "Man";
				man2.GetComponent<Man>().direction = respawnDir;
		}
		
		Enemy3 ();
		oneOfEnemy = Random.Range (0, rateChild);
		if (oneOfEnemy == 0){
			GameObject child3 = Instantiate( pEnemy2, new Vector3(respawnX + respawnDist2*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				child3.name = "Child";
				child3.GetComponent<Child>().direction = respawnDir;
		} else {
			GameObject man3 = Instantiate( pEnemy1, new Vector3(respawnX + respawnDist2*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				man3.name = "Man";
				man3.GetComponent<Man>().direction = respawnDir;
		}
		
		// Must follow Enemy3, because respawnDist3 = respawnDist2 + a new gap.
		Enemy4 ();
		oneOfEnemy = Random.Range (0, rateChild);
		if (oneOfEnemy == 0){
			GameObject child4 = Instantiate( pEnemy2, new Vector3(respawnX + respawnDist3*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				child4.name = "Child";
				child4.GetComponent<Child>().direction = respawnDir;
		} else {
			GameObject man4 = Instantiate( pEnemy1, new Vector3(respawnX + respawnDist3*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				man4.name = "Man";
				man4.GetComponent<Man>().direction = respawnDir;
		}
	}
	
	
	
	/***************************************
	 * Respawn Man-Child-Knife 2
	 **************************************/
	public void RspnManChildKnife2(GameObject pEnemy1, GameObject pEnemy2, GameObject pEnemy3){
		
		// Four-slot form of RspnManChildKnife1. Each of the first three slots can roll the
		// KnifeMan with chance 1/5 at the default rate, and the fourth is forced to be the
		// KnifeMan if none appeared.
		knifeManed = false;
		
		Enemy1 ();
		if (!knifeManed){
			int oneOfEnemy = Random.Range (0, rateChild +1);
			if (oneOfEnemy >= 0 && oneOfEnemy <= 2){
				GameObject Man1 = Instantiate( pEnemy1, new Vector3(respawnX, -80, transform.position.z), transform.rotation) as GameObject;
					Man1.name = "Man";
				Man1.GetComponent<Man>().direction = respawnDir;
			} else if (oneOfEnemy == 3){
				GameObject child1 = Instantiate( pEnemy2, new Vector3(respawnX, -80, transform.position.z), transform.rotation) as GameObject;
					child1.name = "Child";
				child1.GetComponent<Child>().direction = respawnDir;
				
			} else if (oneOfEnemy == 4) {
				knifeManed = true;
					GameObject manKnife1 = Instantiate( pEnemy3, new Vector3(respawnX, -80, transform.position.z), transform.rotation) as GameObject;
					manKnife1.name = "KnifeMan";
					manKnife1.GetComponent<KnifeMan>().direction = respawnDir;
			}
		}
		
		Enemy2 ();
		if (!knifeManed){
			int oneOfEnemy = Random.Range (0, rateChild +1);
			if (oneOfEnemy >= 0 && oneOfEnemy <= 2){
				GameObject Man2 = Instantiate( pEnemy1, new Vector3(respawnX +respawnDist1*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
					Man2.name = "Man";
				Man2.GetComponent<Man>().direction = respawnDir;
			} else if (oneOfEnemy == 3){
				GameObject child2 = Instantiate( pEnemy2, new Vector3(respawnX +respawnDist1*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
					child2.name = "Child";
				child2.GetComponent<Child>().direction = respawnDir;
			} else if (oneOfEnemy == 4){
					knifeManed = true;
					GameObject manKnife2 = Instantiate( pEnemy3, new Vector3(respawnX +respawnDist1*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
					manKnife2.name = "KnifeMan";
					manKnife2.GetComponent<KnifeMan>().direction = respawnDir;
			}
		}
		
		// Once a KnifeMan has appeared in slot one or two, this block is skipped and the third
		// slot stays empty, as the second slot does after a slot-one KnifeMan.
		Enemy3 ();
		if (!knifeManed){
			int oneOfEnemy = Random.Range (0, rateChild +1);
			if (oneOfEnemy >= 0 && oneOfEnemy <= 2){
				GameObject Man3 = Instantiate( pEnemy1, new Vector3(respawnX + respawnDist2*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
					Man3.name = "Man";
				Man3.GetComponent<Man>().direction = respawnDir;
			} else if (oneOfEnemy == 3){
				GameObject child3 = Instantiate( pEnemy2, new Vector3(respawnX + respawnDist2*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
					child3.name = "Child";
				child3.GetComponent<Child>().direction = respawnDir;
			} else if (oneOfEnemy == 4){
					knifeManed = true;
					GameObject manKnife3 = Instantiate( pEnemy3, new Vector3(respawnX + respawnDist2*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
					manKnife3.name = "KnifeMan";
					manKnife3.GetComponent<KnifeMan>().direction = respawnDir;
			}
		}
		
		Enemy4 ();
		// The fourth slot uses respawnDist3, which is accumulated by Enemy4 just above whether or
		// not earlier slots spawned anything.
		if (!knifeManed){
			GameObject manKnife4 = Instantiate( pEnemy3, new Vector3(respawnX + respawnDist3*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				manKnife4.name = "KnifeMan";
			manKnife4.GetComponent<KnifeMan>().direction = respawnDir;
		} else {
			int oneOfEnemy = Random.Range (0, rateChild);
			if (oneOfEnemy == 0){
				GameObject child4 = Instantiate( pEnemy2, new Vector3(respawnX + respawnDist3*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				child4.name = "Child";
				child4.GetComponent<Child>().direction = respawnDir;
			} else {
			GameObject man4 = Instantiate( pEnemy1, new Vector3(respawnX + respawnDist3*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				man4.name = "Man";
				man4.GetComponent<Man>().direction = respawnDir;
			}
		}
		
		knifeManed = false;
	}
	
	
	/***************************************
	 * Respawn Man-Child 2 Start
	 **************************************/
	public void RspnManChildStart2(GameObject pEnemy1, GameObject pEnemy2){
		// Like RspnManChildStart, but spacing is always random: each gap is drawn from 28 to 128
		// and rounded, with no fixed 28 option as in Enemy2.
		Enemy1 ();
		GameObject man1 = Instantiate( pEnemy1, new Vector3(respawnX, -80, transform.position.z), transform.rotation) as GameObject;
			man1.name = "Man";
			man1.GetComponent<Man>().direction = respawnDir;
		
		
		// EnemyDir is called directly rather than through Enemy2, so respawnDist1 is set only by
		// the next two lines.
		EnemyDir();
		respawnDist1 = Random.Range(28f, 128f);
		respawnDist1 = Mathf.Round(respawnDist1);
		int oneOfEnemy = Random.Range (0, rateChild);
		if (oneOfEnemy == 0){
			GameObject child1 = Instantiate( pEnemy2, new Vector3(respawnX +respawnDist1*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				child1.name = "Child";
				child1.GetComponent<Child>().direction = respawnDir;
		} else {
			GameObject man2 = Instantiate( pEnemy1, new Vector3(respawnX +respawnDist1*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				man2.name = "Man";
				man2.GetComponent<Man>().direction = respawnDir;
		}
		
		
		EnemyDir();
		respawnDist2 = Random.Range(28f, 128f);
		// The gap is accumulated onto respawnDist1, so respawnDist2 lies between 56 and 256.
		respawnDist2 = Mathf.Round(respawnDist2) + respawnDist1;
		oneOfEnemy = Random.Range (0, rateChild);
		if (oneOfEnemy == 0){
			GameObject child2 = Instantiate( pEnemy2, new Vector3(respawnX +respawnDist2*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				child2.name = "Child";
				child2.GetComponent<Child>().direction = respawnDir;
		} else {
			GameObject man3 = Instantiate( pEnemy1, new Vector3(respawnX +respawnDist2*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				man3.name = "Man";
				man3.GetComponent<Man>().direction = respawnDir;
		}
		
		
		EnemyDir();
		respawnDist3 = Random.Range(28f, 128f);
		respawnDist3 = Mathf.Round(respawnDist3) + respawnDist2;
		oneOfEnemy = Random.Range (0, rateChild);
		if (oneOfEnemy == 0){
			GameObject child3 = Instantiate( pEnemy2, new Vector3(respawnX +respawnDist3*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				child3.name = "Child";
				child3.GetComponent<Child>().direction = respawnDir;
		} else {
			GameObject man4 = Instantiate( pEnemy1, new Vector3(respawnX +respawnDist3*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				man4.name = "Man";
				man4.GetComponent<Man>().direction = respawnDir;
		}
	}
	
	
	
	//***********ZOMBIE************
	
	
	/***************************************
	 * ExEnemy1
	 **************************************/
	void ExEnemy1 (){
		// Zombie variant of Enemy1; ExEnemyDir places the lead 346 units out instead of 330.
		ExEnemyDir();
	}
	
	/***************************************
	 * ExEnemy2
	 **************************************/
	void ExEnemy2 (){
		// Same one-in-three minimum spacing of 28, otherwise a rounded value from 28 to 128, as in
		// Enemy2.
		ExEnemyDir();
		
		int rspnOneMore = Random.Range(0, 3);
		if (rspnOneMore == 0){
			respawnDist1 = 28;
		} else{
			respawnDist1 = Random.Range(28f, 128f);
			respawnDist1 = Mathf.Round(respawnDist1);
		}
	}
	
	/***************************************
	 * ExEnemy3
	 **************************************/
	void ExEnemy3 (){
		// Accumulates onto respawnDist1 exactly as Enemy3 does, so ExEnemy2 must run first.
		ExEnemyDir();
		
		int rspnOneMore = Random.Range(0, 3);
		if (rspnOneMore == 0){
			respawnDist2 = 28 + respawnDist1;
		} else{
			respawnDist2 = Random.Range(28f, 128f);

			respawnDist2 = Mathf.Round(respawnDist2) + respawnDist1;
		}
	}
	
	/***************************************
	 * ExEnemy4
	 **************************************/
	void ExEnemy4 (){
		// Accumulates onto respawnDist2, so ExEnemy3 must run first within the same group.
		ExEnemyDir();
		
		int rspnOneMore = Random.Range(0, 3);
		if (rspnOneMore == 0){
			respawnDist3 = 28 + respawnDist2;
		} else{
			respawnDist3 = Random.Range(28f, 128f);
			respawnDist3 = Mathf.Round(respawnDist3) + respawnDist2;
		}
	}
	
	/***************************************
	 * ExEnemy Direction
	 **************************************/
	void ExEnemyDir (){
		// Mirrors EnemyDir with 320+26 = 346. For example, x = 500 past the right border gives
		// respawnX = 154, facing right.
		if (transform.position.x > bordRspnRight){
			respawnX = transform.position.x - 320-26;
			respawnDir = right;
		} else if (transform.position.x < bordRspnLeft){
			respawnX = transform.position.x + 320+26;
			respawnDir = left;
		
		} else{
			int chooteDir = Random.Range (0, 2);
			if (chooteDir == 0){
				respawnX = transform.position.x - 320-26;
				respawnDir = right;
			} else if (chooteDir == 1){
				respawnX = transform.position.x + 320+26;
				respawnDir = left;
			}
		}
	}
	
	
	/***************************************
	 * Respawn Zombie Left
	 **************************************/
	public void RspnZombieLeft(GameObject pEnemy){
		
		// The side is fixed here without ExEnemyDir, so all three zombies come from the same side
		// and the borders are ignored.
		respawnX = transform.position.x - 320-26;
		respawnDir = right;
			GameObject zombie1 = Instantiate( pEnemy, new Vector3(respawnX, -80, transform.position.z), transform.rotation) as GameObject;
				zombie1.name = "Zombie";
				zombie1.GetComponent<Zombie>().direction = respawnDir;
		
		
		// The ExEnemy2 spacing rule is written out inline so that the side chosen above is not
		// re-rolled.
		int rspnOneMore = Random.Range(0, 3);
		if (rspnOneMore == 0){
			respawnDist1 = 28;
		} else{
			respawnDist1 = Random.Range(28f, 128f);
			respawnDist1 = Mathf.Round(respawnDist1);
		}
		respawnDir = right;
			GameObject zombie2 = Instantiate( pEnemy, new Vector3(respawnX +respawnDist1*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				zombie2.name = "Zombie";
				zombie2.GetComponent<Zombie>().direction = respawnDir;
		

		
		rspnOneMore = Random.Range(0, 3);
		if (rspnOneMore == 0){
			respawnDist2 = 28 + respawnDist1;
		} else{
			respawnDist2 = Random.Range(28f, 128f);
			respawnDist2 = Mathf.Round(respawnDist2) + respawnDist1;
		}
		// Re-assigning the same direction before each spawn keeps respawnDir correct for this
		// slot.
		respawnDir = right;
			GameObject zombie3 = Instantiate( pEnemy, new Vector3(respawnX + respawnDist2*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				zombie3.name = "Zombie";
				zombie3.GetComponent<Zombie>().direction = respawnDir;
		
	}
	
	
	
	/***************************************
	 * Respawn Zombie 1
	 **************************************/
	public void RspnZombie1(GameObject pEnemy){
		
		// Unlike RspnZombieLeft, each ExEnemy call re-picks the side, so between the borders the
		// three zombies may come from either side.
		ExEnemy1 ();
		GameObject zombie1 = Instantiate( pEnemy, new Vector3(respawnX, -80, transform.position.z), transform.rotation) as GameObject;
			zombie1.name = "Zombie";
			zombie1.GetComponent<Zombie>().direction = respawnDir;
		
		ExEnemy2 ();
		GameObject zombie2 = Instantiate( pEnemy, new Vector3(respawnX +respawnDist1*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
			zombie2.name = "Zombie";
			zombie2.GetComponent<Zombie>().direction = respawnDir;
		
		ExEnemy3 ();
		GameObject zombie3 = Instantiate( pEnemy, new Vector3(respawnX + respawnDist2*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
			zombie3.name = "Zombie";
			zombie3.GetComponent<Zombie>().direction = respawnDir;
		
	}
	
	
	
	/***************************************
	 * Respawn Zombie Right
	 **************************************/
	public void RspnZombieRight(GameObject pEnemy){
		
		// Mirror of RspnZombieLeft: the lead is 346 units to the right of this object, and all
		// three zombies take the left direction.
		respawnX = transform.position.x + 320+26;
		respawnDir = left;
			GameObject zombie1 = Instantiate( pEnemy, new Vector3(respawnX, -80, transform.position.z), transform.rotation) as GameObject;
				zombie1.name = "Zombie";
				zombie1.GetComponent<Zombie>().direction = respawnDir;
		
		
		int rspnOneMore = Random.Range(0, 3);
		if (rspnOneMore == 0){
			respawnDist1 = 28;
		} else{
			respawnDist1 = Random.Range(28f, 128f);
			respawnDist1 = Mathf.Round(respawnDist1);
		}
		respawnDir = left;
			GameObject zombie2 = Instantiate( pEnemy, new Vector3(respawnX +respawnDist1*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				zombie2.name = "Zombie";
				zombie2.GetComponent<Zombie>().direction = respawnDir;
		

		
		rspnOneMore = Random.Range(0, 3);
		if (rspnOneMore == 0){
			respawnDist2 = 28 + respawnDist1;
		} else{
			respawnDist2 = Random.Range(28f, 128f);
			respawnDist2 = Mathf.Round(respawnDist2) + respawnDist1;
		}
		respawnDir = left;
			GameObject zombie3 = Instantiate( pEnemy, new Vector3(respawnX + respawnDist2*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
				zombie3.name = "Zombie";
				zombie3.GetComponent<Zombie>().direction = respawnDir;
	}
	
	
	
	/***************************************
	 * Non human position
	 **************************************/
	void NonHumanPos2 (){
		// Same 1/4, 1/4, 1/2 split as NonHumanPos, with each offset's sign flipped so that the
		// hazards land on the opposite side of this object.
		int posNH = Random.Range(0,4);
		if (posNH == 0){
			respawnX = transform.position.x -104;
		} else if (posNH == 1){
			// The bounds are x+192 and x-288, given with the larger value first, the reverse of
			// the order in NonHumanPos.
			respawnX = Random.Range(transform.position.x +192, transform.position.x -288);
		} else {
			respawnX = Random.Range(transform.position.x -104, transform.position.x -288);
		}
	}
	
	
	/***************************************
	 * Respawn Snake
	 **************************************/
	public void RspnSnake2(GameObject pEnemy){
		// Uses the mirrored position helper; the rounding, height 80 and z 10 are the same as in
		// RspnSnake.
		NonHumanPos2 ();
		respawnX = Mathf.Round(respawnX);
		
		GameObject snake = Instantiate(pEnemy, new Vector3(respawnX, 80, 10), transform.rotation) as GameObject;
			snake.name = "SnakeDown";
	}
	
	
	/***************************************
	 * Respawn Dragon
	 **************************************/
	public void RspnDragon2(GameObject pEnemy){
		// Dragon on the mirrored side, with placement identical to RspnSnake2.
		NonHumanPos2 ();
		respawnX = Mathf.Round(respawnX);
		
		GameObject dragon = Instantiate(pEnemy, new Vector3(respawnX, 80, 10), transform.rotation) as GameObject;
			dragon.name = "DragonDown";
	}
	
	
	/***************************************
	 * Respawn Bomb
	 **************************************/
	public void RspnBomb2(GameObject pEnemy){
		// Bomb on the mirrored side; as in RspnBomb, only the name is set on the new object.
		NonHumanPos2 ();
		respawnX = Mathf.Round(respawnX);
		
		GameObject bomb = Instantiate(pEnemy, new Vector3(respawnX, 80, 10), transform.rotation) as GameObject;
			bomb.name = "Bomb";
	}
	
	
	
	/***************************************
	 * Respawn ZomDog
	 **************************************/
	public void RspnZomDog(GameObject pEnemy){
		
			// A single ZomDog at the zombie spawn distance; the prefab must carry a ZomDog
			// component for the direction assignment to succeed.
			ExEnemy1 ();
		GameObject zomDog = Instantiate( pEnemy, new Vector3(respawnX, -80, transform.position.z), transform.rotation) as GameObject;
			zomDog.name = "ZomDog";
			zomDog.GetComponent<ZomDog>().direction = respawnDir;
		
	}
	
	
	
	
	/***************************************
	 * Respawn Zombie 2
	 **************************************/
	public void RspnZombie2(GameObject pEnemy){
		
		// Four-zombie version of RspnZombie1, with spacings accumulated through ExEnemy2, ExEnemy3
		// and ExEnemy4 in that order.
		ExEnemy1 ();
		GameObject zombie1 = Instantiate( pEnemy, new Vector3(respawnX, -80, transform.position.z), transform.rotation) as GameObject;
			zombie1.name = "Zombie";
			zombie1.GetComponent<Zombie>().direction = respawnDir;
		
		ExEnemy2 ();
		GameObject zombie2 = Instantiate( pEnemy, new Vector3(respawnX +respawnDist1*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
			zombie2.name = "Zombie";
			zombie2.GetComponent<Zombie>().direction = respawnDir;
		
		ExEnemy3 ();
		GameObject zombie3 = Instantiate( pEnemy, new Vector3(respawnX + respawnDist2*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
			zombie3.name = "Zombie";
			zombie3.GetComponent<Zombie>().direction = respawnDir;
		
		// Requires ExEnemy3 to have run just before, since respawnDist3 builds on respawnDist2.
		ExEnemy4 ();
		GameObject zombie4 = Instantiate( pEnemy, new Vector3(respawnX + respawnDist3*respawnDir*-1, -80, transform.position.z), transform.rotation) as GameObject;
			zombie4.name = "Zombie";
			zombie4.GetComponent<Zombie>().direction = respawnDir;
		
	}
}
