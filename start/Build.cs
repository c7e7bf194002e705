// Helpers that the scene builders share: scene objects, prefabs, placeholder sprites, boxes, sounds
// and the effects that every scene uses.
using UnityEngine;

public static partial class Scenes
{
	// Box depth in z for bodies and attacks; thin boxes (PlayerBorder, Solid, PileBorder, ColMove)
	// sit at their own z so that the scripts' z sweeps meet them.
	public const float Deep = 100f;
	public const float Thin = 1f;
	public const float SolidZ = 20f;
	public const float ColMoveZ = -20f;

	public static GameObject Obj(string name, float x, float y, string tag)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0f);
		if (tag != null) go.tag = tag;
		return go;
	}

	public static GameObject Prefab(string name, string tag)
	{
		GameObject go = Engine.Prefab(name);
		if (tag != null) go.tag = tag;
		return go;
	}

	public static GameObject Child(GameObject parent, string name, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component, new()
	{
		return go.AddComponent<T>();
	}

	// A blank sprite; alpha as the prefab starts.
	public static exSprite Sprite(GameObject go, float alpha)
	{
		exSprite sp = go.GetComponent<exSprite>() ?? go.AddComponent<exSprite>();
		sp.color = new Color(1f, 1f, 1f, alpha);
		return sp;
	}

	// A sprite animation; a clip named here plays by itself when the object appears.
	public static exSpriteAnimation Anim(GameObject go, string autoClip)
	{
		Sprite(go, 1f);
		exSpriteAnimation anim = go.AddComponent<exSpriteAnimation>();
		anim.defaultAnimation = autoClip;
		return anim;
	}

	public static exSpriteFont Font(GameObject go)
	{
		return go.AddComponent<exSpriteFont>();
	}

	public static BoxCollider Box(GameObject go, float width, float height, float depth, bool trigger, float cx, float cy)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, depth);
		box.center = new Vector3(cx, cy, 0f);
		box.isTrigger = trigger;
		return box;
	}

	// A sound prefab: a one-shot one removes itself when done; a looping one stays until destroyed.
	public static GameObject Snd(string name, bool loop)
	{
		GameObject go = Prefab(name, null);
		AudioSource audio = go.AddComponent<AudioSource>();
		audio.loop = loop;
		if (!loop) go.AddComponent<SndObjDest>();
		return go;
	}

	public static GameObject Plain(string name)
	{
		GameObject go = Prefab(name, null);
		Sprite(go, 1f);
		return go;
	}

	public static GameObject FadeInPrefab()
	{
		GameObject go = Prefab("FadeIn", null);
		go.AddComponent<FadeIn>().sp = Sprite(go, 1f);
		return go;
	}

	public static GameObject FadeOutPrefab()
	{
		GameObject go = Prefab("FadeOut", null);
		go.AddComponent<FadeOut>().sp = Sprite(go, 0f);
		return go;
	}

	public static GameObject HitPrefab()
	{
		GameObject go = Prefab("Hit", null);
		Sprite(go, 1f);
		go.AddComponent<Hit>();
		return go;
	}

	public static GameObject ScorePrefab()
	{
		GameObject go = Prefab("Score", null);
		go.AddComponent<ScoreGet>().sp = Sprite(go, 1f);
		return go;
	}

	public static GameObject DisappearSPrefab()
	{
		GameObject go = Prefab("DisappearS", null);
		go.AddComponent<DisappearS>().spAnim = Anim(go, "DisappearS");
		return go;
	}
}
