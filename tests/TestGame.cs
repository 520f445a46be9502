using System.Reflection;
using UnityEngine;

/// <summary>Starts the game afresh for a test, as the host does: new prefs, new engine, the first scene.</summary>
public static class TestGame
{
	public static void Start(SystemLanguage language = SystemLanguage.English)
	{
		PlayerPrefs.DeleteAll();
		Engine.Boot(typeof(Logo).Assembly, language);
		// A new process would create the SDK's callback objects again.
		typeof(Adunion4Unity).GetField("mInstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		Engine.LoadScene("Logo");
	}

	/// <summary>A tap, as the host's click: the object's UIEventListener.onClick, else its OnClick.</summary>
	public static void Click(string path)
	{
		GameObject go = Engine.Find(path);
		Xunit.Assert.True(go.activeInHierarchy, path);
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener != null && listener.onClick != null) listener.onClick(go);
		else go.SendMessage("OnClick");
		Engine.Frame();
	}

	public static bool Active(string path) { return Engine.Find(path)?.activeInHierarchy == true; }

	public static string Text(string path) { return Engine.Find(path).GetComponent<UILabel>().text; }
}
