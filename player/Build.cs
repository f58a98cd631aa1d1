// Small helpers the scene builders use to make objects as a Unity scene holds them; art is a blank
// placeholder sprite named after what it shows.
using UnityEngine;

public static class Build
{
	public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static SpriteRenderer Art(GameObject go, Sprite sprite = null)
	{
		SpriteRenderer r = go.AddComponent<SpriteRenderer>();
		r.sprite = sprite ?? new Sprite(go.name);
		return r;
	}

	public static GameObject Button(string name, Transform parent, float x, float y, bool on = true)
	{
		GameObject go = Obj(name, parent, x, y);
		Art(go);
		go.AddComponent<Collider>().enabled = on;
		return go;
	}

	public static TextMesh Text(string name, Transform parent, float x, float y, string text = "")
	{
		TextMesh t = Obj(name, parent, x, y).AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	public static GameObject Off(GameObject go) { go.SetActive(false); return go; }

	// A thing on the road that touches others: a trigger box and a rigidbody.
	public static GameObject Body(string name, string tag, float size = 1)
	{
		GameObject go = Obj(name);
		go.tag = tag;
		Art(go);
		go.AddComponent<Collider>().size = new Vector3(size, size, size);
		go.AddComponent<Rigidbody>();
		return go;
	}

	public static Animator Anim(GameObject go, params string[] states)
	{
		Animator a = go.AddComponent<Animator>();
		foreach (string s in states) a.AddState(s, 1f);
		return a;
	}

	public static Unit_Code Unit(GameObject go, string type, string state, float speed = 0, float offsetY = 0.5f)
	{
		Unit_Code u = go.AddComponent<Unit_Code>();
		u.Type = type;
		u.STATE = state;
		u.Speed = speed;
		u.OffSetY = offsetY;
		return u;
	}

	public static Sprite[] Sprites(string prefix, int count)
	{
		Sprite[] s = new Sprite[count];
		for (int i = 0; i < count; i++) s[i] = new Sprite(prefix + (i + 1));
		return s;
	}
}
