using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: dotnet run --project example -- [SCENE] [DATA_FOLDER], then one command a line on stdin.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		string data = Path.GetFullPath(args.Length > 1 ? args[1] : "playerdata");
		Directory.CreateDirectory(data);
		Engine.DataPath = data;
		Engine.Output = Console.WriteLine;
		Scenes.Register();
		Engine.LoadScene(args.Length > 0 ? args[0] : "Menu");
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && Host.Run(line)) { }
	}
}

/// <summary>
/// The typed commands, one a line, as the player gives them (listed in README.md, "Start the game").
/// Host lines (show, prefs, errors) go to Engine.Output only, not to Engine.Log.
/// </summary>
public static class Host
{
	/// <summary>Runs one command; false when the host should stop (quit, or the game called Application.Quit).</summary>
	public static bool Run(string line)
	{
		line = line.Trim();
		int sp = line.IndexOf(' ');
		string cmd = sp < 0 ? line : line.Substring(0, sp), arg = sp < 0 ? "" : line.Substring(sp + 1).Trim();
		try
		{
			switch (cmd)
			{
				case "": break;
				case "frames":
					for (int n = int.Parse(arg); n > 0 && !Engine.QuitRequested; n--) Engine.Frame();
					break;
				case "click":
					dfControl c = Find(arg)?.GetComponent<dfControl>();
					if (c == null) { Print("click " + arg + ": no such control"); break; }
					if (!c.gameObject.activeInHierarchy) { Print("click " + arg + ": not shown (inactive)"); break; }
					c.DoClick();
					Engine.Frame();
					break;
				case "tap":
					string[] xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
					float x, y;
					Vector3 p;
					if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
						&& float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) Engine.Tap(x, y);
					else if (ScreenPoint(arg, out p)) Engine.Tap(p.x, p.y);
					else break;
					Engine.Frame();
					break;
				case "key":
					Engine.Key(Enum.Parse<KeyCode>(arg, true));
					Engine.Frame();
					break;
				case "gui":
					Engine.PressGui(arg);
					Engine.Frame();
					break;
				case "show": Show(arg); break;
				case "prefs":
					string file = Path.Combine(Engine.DataPath, "prefs.txt");
					if (!File.Exists(file)) Print("prefs: none saved");
					else
					{
						List<string> kv = new List<string>();
						foreach (string l in File.ReadAllLines(file))
						{
							string[] f = l.Split('\t');
							if (f.Length == 3) kv.Add(f[1] + " = " + f[2]);
						}
						kv.Sort(StringComparer.Ordinal);
						foreach (string l in kv) Print("prefs " + l);
					}
					break;
				case "background":
					Engine.Pause(true);
					Engine.Pause(false);
					Engine.Frame();
					break;
				case "quit":
					Engine.Write("quit");
					PlayerPrefs.Save();
					return false;
				default:
					Print("unknown command: " + line);
					break;
			}
		}
		catch (Exception e)
		{
			Print("error in '" + line + "': " + e.GetType().Name + ": " + e.Message);
		}
		return !Engine.QuitRequested;
	}

	static void Print(string s) { (Engine.Output ?? Console.WriteLine)(s); }

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) go = Engine.FindAny(name);
		if (go == null) Print(name + ": not found");
		return go;
	}

	/// <summary>
	/// Where NAME shows (an active object of that name first, else a hidden one) on the 800x480 screen (pixels, y up from the bottom). A df control: the centre of its rectangle,
	/// its RelativePosition plus those of its df control parents being pixels from the top left (y down).
	/// Any other object: Camera.main.WorldToScreenPoint of its position.
	/// </summary>
	public static bool ScreenPoint(string name, out Vector3 p)
	{
		p = Vector3.zero;
		GameObject go = Find(name);
		if (go == null) return false;
		dfControl c = go.GetComponent<dfControl>();
		if (c != null)
		{
			float x = c.Width / 2, y = c.Height / 2;
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				dfControl pc = t.GetComponent<dfControl>();
				if (pc != null) { x += pc.RelativePosition.x; y += pc.RelativePosition.y; }
			}
			p = new Vector3(x, Screen.height - y, 0);
			return true;
		}
		if (Camera.main == null) { Print("tap " + name + ": no main camera"); return false; }
		p = Camera.main.WorldToScreenPoint(go.transform.position);
		return true;
	}

	static string V(Vector3 v) { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", v.x + 0f, v.y + 0f, v.z + 0f); }

	/// <summary>
	/// One line: NAME active|inactive, then what its components show, then its transform.
	/// A NAME such as RamboState.level that names no object prints that public static field of the game.
	/// </summary>
	static void Show(string name)
	{
		int dot = name.LastIndexOf('.');
		FieldInfo sf = dot < 0 || Engine.FindAny(name) != null ? null
			: typeof(RamboState).Assembly.GetType(name.Substring(0, dot))?.GetField(name.Substring(dot + 1), BindingFlags.Public | BindingFlags.Static);
		if (sf != null)
		{
			object v = sf.GetValue(null);
			Print(name + " = " + (v is Array a ? string.Join(",", a.Cast<object>()) : Convert.ToString(v, CultureInfo.InvariantCulture)));
			return;
		}
		GameObject go = Find(name);
		if (go == null) return;
		string s = name + (go.activeInHierarchy ? " active" : go.activeSelf ? " inactive (parent)" : " inactive");
		dfLabel l = go.GetComponent<dfLabel>();
		if (l != null) s += " text=\"" + l.Text + "\"";
		dfButton b = go.GetComponent<dfButton>();
		if (b != null) s += " sprite=" + b.BackgroundSprite + (string.IsNullOrEmpty(b.Text) ? "" : " text=\"" + b.Text + "\"");
		dfSprite sp = go.GetComponent<dfSprite>();
		if (sp != null) s += " sprite=" + sp.SpriteName;
		dfProgressBar pb = go.GetComponent<dfProgressBar>();
		if (pb != null) s += " value=" + pb.Value.ToString(CultureInfo.InvariantCulture);
		dfControl c = go.GetComponent<dfControl>();
		if (c != null)
			s += (c.IsVisible ? "" : " hidden") + " width=" + c.Width.ToString("0.##", CultureInfo.InvariantCulture)
				+ " opacity=" + c.Opacity.ToString("0.##", CultureInfo.InvariantCulture) + " relpos=" + V(c.RelativePosition);
		dfCoverflow cf = go.GetComponent<dfCoverflow>();
		if (cf != null) s += " selected=" + cf.selectedIndex;
		dfTweenVector3 tw = go.GetComponent<dfTweenVector3>();
		if (tw != null) s += tw.IsPlaying ? " tween playing" : " tween stopped";
		s += " pos=" + V(go.transform.position) + " rot=" + V(go.transform.rotation.eulerAngles) + " scale=" + V(go.transform.localScale);
		Print(s);
	}
}
