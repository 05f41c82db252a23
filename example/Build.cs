using UnityEngine;

/// <summary>
/// What the scene builders share: objects, GUI controls and named placeholder art, made in code as an editor would.
/// </summary>
public static class Build
{
	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (!active) go.SetActive(false);
		return go;
	}

	public static T Control<T>(string name, GameObject parent, float x = 0, float y = 0, float w = 100, float h = 40, bool active = true) where T : dfControl
	{
		T c = Obj(name, parent, active).AddComponent<T>();
		c.RelativePosition = new Vector3(x, y, 0);
		c.Width = w;
		c.Height = h;
		c.IsVisible = true;
		return c;
	}

	/// <summary>A button showing a sprite of its own name; click, if given, is bound to its Click event.</summary>
	public static dfButton Button(string name, GameObject parent, float x, float y, float w = 120, float h = 50, System.Action click = null, bool active = true)
	{
		dfButton b = Control<dfButton>(name, parent, x, y, w, h, active);
		b.BackgroundSprite = name;
		if (click != null) b.Click += click;
		return b;
	}

	public static dfLabel Label(string name, GameObject parent, float x, float y, string text = "", float w = 200, float h = 30)
	{
		dfLabel l = Control<dfLabel>(name, parent, x, y, w, h);
		l.Text = text;
		return l;
	}

	public static dfSprite Sprite(string name, GameObject parent, float x, float y, float w = 60, float h = 60, bool active = true)
	{
		dfSprite s = Control<dfSprite>(name, parent, x, y, w, h, active);
		s.SpriteName = name;
		return s;
	}

	/// <summary>"Click": the menus' click sound (SoundClick with its AudioSource and clip "click").</summary>
	public static SoundClick ClickSound()
	{
		GameObject go = Obj("Click");
		go.AddComponent<AudioSource>();
		SoundClick s = go.AddComponent<SoundClick>();
		s.click = Clip("click");
		return s;
	}

	public static dfTweenVector3 Tween(GameObject on, Component target, string property, Vector3 from, Vector3 to, float length = 0.5f)
	{
		dfTweenVector3 t = on.AddComponent<dfTweenVector3>();
		t.Target = target;
		t.PropertyName = property;
		t.StartValue = from;
		t.EndValue = to;
		t.Length = length;
		return t;
	}

	public static AudioClip Clip(string name) { return new AudioClip { name = name }; }
	public static Texture Tex(string name) { return new Texture { name = name }; }
	public static Material Mat(string name) { return new Material { name = name }; }
	public static GameObject Prefab(GameObject go) { return Engine.Prefab(go); }
}
