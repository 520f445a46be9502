// The host: plays Unity's part for the game. Loads the first scene, runs frames and reads commands
// from standard input, one a line (see README).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Commands are read in full before any of them runs, so commands never interleave with output from
/// earlier ones.
/// </summary>
public static class Program
{
	/// <summary>
	/// The first argument, if any, names a SystemLanguage, matched without regard to case; an
	/// unknown name makes Enum.Parse throw before boot. The engine boots with the assembly that
	/// holds Logo and loads "Logo" first.
	/// </summary>
	public static int Main(string[] args)
	{
		SystemLanguage language = SystemLanguage.English;
		if (args.Length > 0) language = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[0], true);
		Engine.Boot(typeof(Logo).Assembly, language);
		Engine.LoadScene("Logo");
		List<string> lines = new List<string>();
		// Input is read only when it is redirected; with no lines, the host calls Engine.Run(10)
		// and prints the screen once instead.
		if (Console.IsInputRedirected)
			for (string line; (line = Console.ReadLine()) != null;) lines.Add(line);
		if (lines.Count == 0)
		{
			Engine.Run(10);
			Screen();
		}
		foreach (string l in lines)
		{
			// A quit request from the game skips all remaining lines.
			if (Engine.QuitRequested) break;
			Run(l.Trim());
		}
		return 0;
	}

	static void Run(string line)
	{
		if (line.Length == 0) return;
		// The line is trimmed and non-empty, so w[0] exists; a command given too few words throws
		// IndexOutOfRangeException.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w[0])
		{
			case "load": Engine.LoadScene(w[1]); break;
			case "wait": Engine.Run(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture)); break;
			case "click": Click(w[1]); break;
			case "send": Send(w[1], w[2]); break;
			case "touch":
				// The coordinates parse with the current culture, unlike "wait"; the phase name
				// ignores case. One frame follows so the game sees the touch.
				Engine.SetTouch(float.Parse(w[1]), float.Parse(w[2]), (TouchPhase)Enum.Parse(typeof(TouchPhase), w[3], true));
				Engine.Frame();
				break;
			case "screen": Screen(); break;
			case "log": foreach (string s in Engine.TakeLog()) Console.WriteLine(s); break;
			default: Console.WriteLine("unknown command: " + line); break;
		}
	}

	/// <summary>
	/// Prints a notice and returns null when the object is missing or inactive in the hierarchy, so
	/// callers only need a null check.
	/// </summary>
	static GameObject Active(string path)
	{
		GameObject go = Engine.Find(path);
		if (go == null || !go.activeInHierarchy) Console.WriteLine("no active object: " + path);
		return go != null && go.activeInHierarchy ? go : null;
	}

	// A tap: the object's UIEventListener.onClick, else its OnClick.
	static void Click(string path)
	{
		GameObject go = Active(path);
		if (go == null) return;
		UIEventListener listener = go.GetComponent<UIEventListener>();
		// A set onClick handler wins and SendMessage is skipped; either way one frame runs after.
		if (listener != null && listener.onClick != null) listener.onClick(go);
		else go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		Engine.Frame();
	}

	// Calls a method on the object's components, as a button wired to it in a scene would.
	static void Send(string path, string method)
	{
		GameObject go = Active(path);
		if (go == null) return;
		foreach (Component c in go.GetComponents<Component>())
		{
			// Every component that has an instance method of that name, public or not, is called.
			// Arguments default to null, except that a lone GameObject parameter gets the object
			// itself.
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) continue;
			ParameterInfo[] ps = m.GetParameters();
			object[] a = new object[ps.Length];
			if (ps.Length == 1 && ps[0].ParameterType == typeof(GameObject)) a[0] = go;
			m.Invoke(c, a);
		}
		Engine.Frame();
	}

	static void Screen()
	{
		foreach (GameObject root in Engine.Roots) Print(root.transform);
	}

	static void Print(Transform t)
	{
		// An object inactive by itself is skipped with its whole subtree; otherwise its label text
		// and sprite name print with its path, then its children depth first.
		if (!t.gameObject.activeSelf) return;
		UILabel label = t.GetComponent<UILabel>();
		if (label != null && label.enabled) Console.WriteLine(Engine.PathOf(t.gameObject) + ": " + label.text);
		UISprite sprite = t.GetComponent<UISprite>();
		if (sprite != null && sprite.enabled) Console.WriteLine(Engine.PathOf(t.gameObject) + " [" + sprite.spriteName + "]");
		for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i));
	}
}
