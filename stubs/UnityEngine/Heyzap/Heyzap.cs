// Plain stand-in of the Heyzap ad SDK: no network and no ad is shown. An ad is ready once fetched
// after Start; Show prints that it shows and uses it up, and a rewarded ad reports
// "incentivized_result_complete" to its display listener. Show with none ready shows nothing.
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		internal static bool started;

		public static void Start (string publisherId, int options)
		{
			started = true;
		}

		internal static void Reset ()
		{
			started = false;
			HZVideoAd.ready = false;
			HZIncentivizedAd.ready = false;
			HZIncentivizedAd.listener = null;
		}
	}

	public static class HZVideoAd
	{
		internal static bool ready;

		public static void Fetch ()
		{
			ready = HeyzapAds.started;
		}

		public static bool IsAvailable ()
		{
			return ready;
		}

		public static void Show ()
		{
			if (!ready)
				return;
			ready = false;
			Engine.Log("ad video");
		}
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener (string state, string tag);

		internal static bool ready;
		internal static AdDisplayListener listener;

		public static void Fetch ()
		{
			ready = HeyzapAds.started;
		}

		public static bool IsAvailable ()
		{
			return ready;
		}

		public static void SetDisplayListener (AdDisplayListener displayListener)
		{
			listener = displayListener;
		}

		public static void Show ()
		{
			if (!ready)
				return;
			ready = false;
			Engine.Log("ad rewarded");
			if (listener != null)
				listener("incentivized_result_complete", "");
		}
	}

	public static class HZInterstitialAd
	{
		public static void Show ()
		{
			if (HeyzapAds.started)
				Engine.Log("ad interstitial");
		}
	}
}
