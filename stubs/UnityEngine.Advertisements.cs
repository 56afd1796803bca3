// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad is always ready, and showing one prints
// "ad <placement>". No ad network is reached.
namespace UnityEngine.Advertisements
{
	public class ShowOptions { }

	public static class Advertisement
	{
		public static bool IsReady (string placementId = null) { return true; }
		public static void Show (string placementId = null, ShowOptions options = null) { System.Console.WriteLine ("ad " + (placementId ?? "video")); }
	}
}
