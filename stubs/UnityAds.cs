// Stand-in for the Unity Ads service (UnityEngine.Advertisements): prints what it would do and
// shows no ad.
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize(string appId, bool testMode)
		{
			Debug.Log("Unity Ads: initialized for " + appId);
		}

		public static void Show()
		{
			Debug.Log("Unity Ads: an ad would show here");
		}
	}
}
