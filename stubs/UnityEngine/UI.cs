// Stand-in for Unity's UI (Text, Image) and Unity Ads: no screen and no ad network here, so the UI
// keeps its state, and the ads log what they were asked; IsReady answers false.
using System;

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }

	public class Image : Behaviour { }
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize(string gameId, bool testMode) { Console.WriteLine("Advertisement.Initialize " + gameId); }
		public static bool IsReady() { return false; }
		public static void Show() { Console.WriteLine("Advertisement.Show"); }
	}
}
