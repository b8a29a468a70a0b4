// Stand-in for the Heyzap ads SDK: no network and no ads. Start readies interstitials, Fetch readies
// one rewarded video, and Show prints that an ad was shown (a rewarded video is used up by it).
using System;

namespace Heyzap
{
	public static class HeyzapAds
	{
		internal static bool started;

		public static void Start (string publisherId, int options)
		{
			started = true;
			Console.WriteLine ("ads started");
		}

		public static void SetGdprConsent (bool consent)
		{
			Console.WriteLine ("ads GDPR consent " + consent);
		}
	}

	public static class HZInterstitialAd
	{
		public static bool IsAvailable ()
		{
			return HeyzapAds.started;
		}

		public static void Show ()
		{
			Console.WriteLine ("ad shown: interstitial");
		}
	}

	public static class HZIncentivizedAd
	{
		static bool ready;

		public static void Fetch ()
		{
			ready = true;
		}

		public static bool IsAvailable ()
		{
			return ready;
		}

		public static void Show ()
		{
			ready = false;
			Console.WriteLine ("ad shown: rewarded video");
		}
	}
}
