// Stand-in for the Daikon Forge GUI library (the df* controls): controls are plain behaviours holding
// what they show; a click raises the control's Click event and then OnClick on the behaviours of the
// control's object and its parents; tweens move a property of their target over time.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class dfMouseEventArgs
{
	public dfMouseEventArgs(dfControl source)
	{
		Source = source;
	}

	public dfControl Source { get; private set; }
}

/// <summary>A font; only its size is kept.</summary>
public class dfFontBase
{
	public int FontSize = 12;
}

public class dfControl : MonoBehaviour
{
	public bool IsVisible = true;
	public Vector3 RelativePosition;
	public float Width;
	public float Height;
	public float Opacity = 1f;
	public int ZOrder;

	/// <summary>The scene's event bindings (the host adds parameterless handlers).</summary>
	public event Action Click;

	/// <summary>A click: raises Click, then calls OnClick(this, args) on every enabled behaviour of this
	/// control's object and then of each parent, nearest first. A handler's exception is logged and the
	/// others still run.</summary>
	public void DoClick()
	{
		if (Click != null)
		{
			foreach (Delegate d in Click.GetInvocationList())
			{
				try
				{
					((Action)d)();
				}
				catch (Exception e)
				{
					Engine.Report(e, d.Method.DeclaringType.Name + "." + d.Method.Name);
				}
			}
		}
		dfMouseEventArgs args = new dfMouseEventArgs(this);
		for (Transform t = transform; t != null; t = t.parent)
		{
			foreach (Component c in t.gameObject.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.destroyed && b.enabled) Engine.SendMessage(b, "OnClick", this, args);
			}
		}
	}
}

public class dfLabel : dfControl
{
	public string Text = "";
	dfFontBase font = new dfFontBase();

	/// <summary>Never null.</summary>
	public dfFontBase Font
	{
		get { return font ?? (font = new dfFontBase()); }
		set { font = value; }
	}
}

public class dfButton : dfControl
{
	public string BackgroundSprite = "";
	public string Text = "";
}

public class dfSprite : dfControl
{
	public string SpriteName = "";
}

public class dfPanel : dfControl
{
}

public class dfProgressBar : dfControl
{
	public float Value;
}

public class dfCoverflow : MonoBehaviour
{
	public int selectedIndex;
}

/// <summary>Sets a field or property (public or private, also inherited) of a tween's target.</summary>
static class dfTweenTarget
{
	internal static void Set(Component target, string member, object value)
	{
		if (target == null) return;
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			PropertyInfo p = t.GetProperty(member, flags);
			if (p != null && p.CanWrite)
			{
				p.SetValue(target, Convert(value, p.PropertyType));
				return;
			}
			FieldInfo f = t.GetField(member, flags);
			if (f != null)
			{
				f.SetValue(target, Convert(value, f.FieldType));
				return;
			}
		}
		throw new MissingMemberException(target.GetType().Name, member);
	}

	static object Convert(object value, Type to)
	{
		if (to.IsInstanceOfType(value)) return value;
		if (value is Vector3 && to == typeof(Vector2)) return (Vector2)(Vector3)value;
		if (value is Vector2 && to == typeof(Vector3)) return (Vector3)(Vector2)value;
		return value;
	}
}

/// <summary>Moves Target's PropertyName from StartValue to EndValue over Length seconds of unscaled
/// time (so it runs while the game is paused), driven by its own Update. Without a Target it only
/// runs IsPlaying for Length.</summary>
public class dfTweenVector3 : MonoBehaviour
{
	public Component Target;
	public string PropertyName = "";
	public Vector3 StartValue;
	public Vector3 EndValue;
	public float Length = 1f;
	float elapsed;

	public bool IsPlaying { get; private set; }

	public void Play()
	{
		elapsed = 0f;
		IsPlaying = true;
		dfTweenTarget.Set(Target, PropertyName, StartValue);
	}

	public void Stop()
	{
		IsPlaying = false;
	}

	void Update()
	{
		if (!IsPlaying) return;
		elapsed += Time.unscaledDeltaTime;
		float t = Length > 0f ? Math.Min(1f, elapsed / Length) : 1f;
		if (t >= 1f) IsPlaying = false;
		dfTweenTarget.Set(Target, PropertyName, Vector3.Lerp(StartValue, EndValue, t));
	}
}

/// <summary>A tween of a Vector2 property: the game only holds one in a field and never plays it.</summary>
public class dfTweenVector2 : MonoBehaviour
{
}

/// <summary>Plays each of its tweens.</summary>
public class dfTweenGroup : MonoBehaviour
{
	public List<Component> Tweens = new List<Component>();

	public void Play()
	{
		foreach (Component c in Tweens)
		{
			if (c is dfTweenVector3) ((dfTweenVector3)c).Play();
		}
	}
}
