// Stand-in for the Chartboost ad SDK: calls are recorded; an interstitial is cached, shown once
// (then visible, the cache spent) and closed by the back key. No ad is fetched or drawn.
using System.Collections.Generic;

namespace Chartboost
{
	public static class CBBinding
	{
		public static List<string> calls = new List<string>();
		public static HashSet<string> cached = new HashSet<string>();
		public static bool visible;

		public static void init(string appId, string appSignature) { calls.Add("init"); }

		public static void destroy() { calls.Add("destroy"); }

		public static void pause(bool paused) { calls.Add("pause " + paused); }

		public static void cacheInterstitial(string location) { cached.Add(location); }

		public static bool hasCachedInterstitial(string location) { return cached.Contains(location); }

		public static void showInterstitial(string location)
		{
			calls.Add("showInterstitial " + location);
			if (cached.Remove(location))
				visible = true;
		}

		public static bool isImpressionVisible() { return visible; }

		public static bool onBackPressed()
		{
			bool wasVisible = visible;
			visible = false;
			return wasVisible;
		}
	}
}
