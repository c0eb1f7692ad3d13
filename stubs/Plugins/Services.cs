// Stand-ins for the outside services the game calls: the ad SDK, billing (always unpaid), sign-in with
// achievements, and analytics. None reaches a network; each prints what it is asked.
using System;
using UnityEngine;

namespace PelderixAdSdk
{
	public static class MelrovikAds
	{
		public const int BannerTopLeftPosition = 0;
		static void Print(string call) { Engine.output("[ads] " + call); }
		public static void getBanner(string screen, int position, bool show) { Print("getBanner(" + screen + ")"); }
		public static void logScreen(string screen) { Print("logScreen(" + screen + ")"); }
		public static void destroyBanners() { Print("destroyBanners()"); }
		public static void getInterestitial(string screen) { Print("getInterestitial(" + screen + ")"); }
		public static void getExitAd(string screen) { Print("getExitAd(" + screen + ")"); }
		public static void onApplicationQuit() { Print("onApplicationQuit()"); }
		public static void onApplicationPause(bool pause) { Print("onApplicationPause(" + pause + ")"); }
		public static void onApplicationResume() { Print("onApplicationResume()"); }
	}
}

namespace PELDERIXAndroidInApp
{
	public static class AndroidInAppPurchases
	{
		// No store can be reached: every purchase fails.
		public static void PurchaseItem(string id, MonoBehaviour caller)
		{
			Engine.output("[billing] PurchaseItem(" + id + ") failed: not paid");
			caller.SendMessage("StoreFailPurchaseEventListener", null);
		}
	}
}

public static class GooglePlayCenterWrapper
{
	public const string achievement_1 = "achievement_1", achievement_2 = "achievement_2", achievement_3 = "achievement_3", achievement_4 = "achievement_4", achievement_5 = "achievement_5";
	public static bool signedIn;
	public static event Action onSignInSucceededEvent;

	public static bool isSignedIn() { return signedIn; }

	public static void beginSignIn()
	{
		Engine.output("[sign-in] signed in");
		signedIn = true;
		if (onSignInSucceededEvent != null)
			onSignInSucceededEvent();
	}

	public static void showAcievements() { Engine.output("[sign-in] showAcievements()"); }
	public static void unlockAchievement(string id) { Engine.output("[sign-in] unlockAchievement(" + id + ")"); }
}

public class FlurryAgent
{
	public static readonly FlurryAgent Instance = new FlurryAgent();
	public void logEvent(string name) { Engine.output("[analytics] " + name); }
	public void onEndSession() { Engine.output("[analytics] end of session"); }
}
