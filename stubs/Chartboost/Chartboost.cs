// Stand-in for the Chartboost ad SDK: no ad network here, so an interstitial request is only logged.
namespace ChartboostSDK
{
	public static class Chartboost
	{
		public static void showInterstitial(string location) { System.Console.WriteLine("Chartboost: interstitial requested at " + location); }
	}
}
