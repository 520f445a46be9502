using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>Starts the game afresh for a test, as the host does: new prefs, new engine, the first scene.</summary>
public static class TestGame
{
	// The data tables' rows as a new process reads them from empty prefs, by row.
	static readonly Dictionary<object, object[]> rows = new Dictionary<object, object[]>(ReferenceEqualityComparer.Instance);

	public static void Start(SystemLanguage language = SystemLanguage.English)
	{
		PlayerPrefs.DeleteAll();
		Engine.Boot(typeof(Logo).Assembly, language);
		// A new process would create the SDK's callback objects again, read its saves anew and
		// offer no recommended car until a race ends.
		typeof(Adunion4Unity).GetField("mInstance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		foreach (Type table in typeof(Logo).Assembly.GetTypes().Where(t => t.Name.EndsWith("Data")))
			Reload(table.GetField("datas")?.GetValue(null));
		AdController.IsOver = 0;
		Engine.LoadScene("Logo");
	}

	static void Reload(object row)
	{
		if (row is Array array)
		{
			foreach (object r in array) Reload(r);
			return;
		}
		if (row == null) return;
		List<FieldInfo> fields = new List<FieldInfo>();
		for (Type t = row.GetType(); t != typeof(object); t = t.BaseType)
			fields.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
		if (!rows.TryGetValue(row, out object[] values))
			rows[row] = fields.Select(f => f.GetValue(row)).ToArray();
		else
			for (int i = 0; i < fields.Count; i++) fields[i].SetValue(row, values[i]);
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
