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
}
