/*
 * Keeps game-wide values such as floor, lives, score, times and HP in static fields, so any script
 * can read them and they outlast scene loads; on start this component loads the scene named
 * Standard.
 */
using UnityEngine;

public class Data : MonoBehaviour {
	public static bool startGame;
	public static bool opening;
	
	public static int standard; //画面幅基準
	
	public static int floor; //面
	public static int life; //自機数
	public static int cycle; //周
	
	public static float topScore; //ハイスコア
	public static float score; //スコア
	
	public static int topTimeM; //ハイスコア時のタイム
	public static int topTimeS;
	public static float topTimeF;
	public static int timeM; //タイム
	public static int timeS;
	public static float timeF;
	
	public static float playerHPMax;
	public static float playerHP;
	
	public static float enemyHPMax;
	public static float enemyHP;
	
	public static int lifeBonus;

	void Start () {
		// Loading a new scene does not reset static fields, so values set here carry into it.
		Application.LoadLevel ("Standard");
	}
}
