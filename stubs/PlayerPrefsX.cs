// Stand-in for the PlayerPrefsX helper: reads an int array kept with the PlayerPrefs stand-in.
using UnityEngine;

public static class PlayerPrefsX
{
	public static int[] GetIntArray(string key)
	{
		object value;
		return Engine.Prefs.TryGetValue(key, out value) && value is int[] ? (int[])value : new int[0];
	}
}
