/*
 * Exercises Adunion4Unity and its callback objects against the logging stubs by capturing all
 * console output and checking which lines each call adds. The static constructor redirects the
 * console, creates the singleton and runs frames until the startup full-screen ad appears or five
 * seconds pass, recording how long that took. Logged returns only the text written during one
 * action, while Count and Drinks turn logs and PlayerPrefs into numbers to compare before and
 * after. Because state is shared, several tests put back what they change: NoAds, testPaid,
 * isInTrain and Input.touches.
 */
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;
using buycoms.anyacademic;

// One class: the singleton, the callback objects and PlayerPrefs live for the whole run.
public class JobTests
{
	static StringWriter log = new StringWriter ();
	static Adunion4Unity ad;
	static float startupAdAfter;

	static JobTests ()
	{
		// Redirected before the singleton is created, so every line written from here on,
		// including whatever that creation logs, lands in log.
		Console.SetOut (log);
		float start = Time.realtimeSinceStartup;
		ad = Adunion4Unity.Instance;
		// RunFrames (0) still runs one frame because its loop is do-while; the five-second cap
		// keeps a missing ad from hanging the run.
		while (!log.ToString ().Contains ("showFullAd: 10") && Time.realtimeSinceStartup < start + 5)
			RunFrames (0);
		startupAdAfter = Time.realtimeSinceStartup - start;
	}

	/// <summary>
	/// Runs at least one frame even for 0 seconds, then frames about 16 ms apart until the given
	/// seconds have passed.
	/// </summary>
	static void RunFrames (float seconds)
	{
		float end = Time.realtimeSinceStartup + seconds;
		do {
			MonoBehaviour.RunFrame ();
			Thread.Sleep (16);
		} while (Time.realtimeSinceStartup < end);
	}

	static string Logged (Action act)
	{
		// Marks the current end of the captured text, so only what act writes is returned; 100
		// characters before and 130 after gives the last 30.
		int start = log.GetStringBuilder ().Length;
		act ();
		return log.ToString ().Substring (start);
	}

	static int Count (string text, string part)
	{
		// Splitting yields one more piece than there are non-overlapping matches: "a,b,c" split on
		// "," gives 3 pieces, so a count of 2.
		return text.Split (part).Length - 1;
	}

	static int Drinks ()
	{
		// Sums the four drink keys, so one gift raises this by exactly one whichever drink was
		// drawn.
		return PlayerPrefs.GetInt ("Agua", 0) + PlayerPrefs.GetInt ("Refresco", 0) + PlayerPrefs.GetInt ("Zumo", 0) + PlayerPrefs.GetInt ("Batido", 0);
	}

	[Fact]
	public void StartInitsBothSdksAndShowsTheStartupAdAfterThreeSeconds ()
	{
		string all = log.ToString ();
		Assert.Contains ("AcadeAnkle init", all);
		Assert.Contains ("BuyAnkleAcademic onCreate", all);
		Assert.Contains ("AdVedioCallBack Awake", all);
		Assert.Contains ("AdPayCallback Awake", all);
		// Checks the wait measured in the static constructor, so it holds only for the startup ad,
		// not for later calls.
		Assert.InRange (startupAdAfter, 3f, 4f);
	}

	[Fact]
	public void PriceIsAtTheProductsIndexAndEmptyForUnknown ()
	{
		Assert.Equal ("US$4.49", ad.GetPrice ("PackStarter"));
		Assert.Equal ("", ad.GetPrice ("Nope"));
	}

	[Fact]
	public void MaskLogoShowsOnceAndHides ()
	{
		string shown = Logged (() => { ad.ShowMaskLogo (); ad.ShowMaskLogo (); });
		Assert.Equal (1, Count (shown, "SimpleView Show"));
		Assert.Contains ("SimpleView Hide", Logged (ad.CloseMaskLogo));
	}

	[Fact]
	public void BannerOnlyLogs ()
	{
		Assert.Contains ("ShowBanner: top", Logged (() => ad.ShowBanner ("top")));
		Assert.Contains ("CloseBanner", Logged (ad.CloseBanner));
	}

	[Fact]
	public void FullScreenAdShowsNowOrAfterItsDelayUnlessCancelled ()
	{
		Assert.Contains ("showFullAd: 3", Logged (() => ad.ShowFullScreenAd ("3")));
		// Not shown after 0.2 s of frames but shown after a further 0.2 s, so the delay lies
		// between about 0.2 and 0.4 s.
		string early = Logged (() => { AdVedioCallBack.Instance.ShowDelayFullScreen ("7"); RunFrames (0.2f); });
		Assert.DoesNotContain ("showFullAd: 7", early);
		Assert.Contains ("showFullAd: 7", Logged (() => RunFrames (0.2f)));
		string cancelled = Logged (() => {
			AdVedioCallBack.Instance.ShowDelayFullScreen ("8");
			// Cancelling right after scheduling must keep ad 8 from showing even after 0.5 s of
			// frames.
			AdVedioCallBack.Instance.CancelPauseAd ();
			RunFrames (0.5f);
		});
		Assert.DoesNotContain ("showFullAd: 8", cancelled);
	}

	[Fact]
	public void VideoEndGivesDoubledCoinsOnceAndNoneForZero ()
	{
		AdVedioCallBack.Instance.SetCoinsValue (0);
		Assert.DoesNotContain ("showAlertDialog", Logged (() => ad.ShowVideoAd ("2")));
		// Read after the zero-coin video, so the next comparison counts only what the two
		// following calls add.
		int coins = PlayerPrefs.GetInt ("Coins", 0);
		AdVedioCallBack.Instance.SetCoinsValue (50);
		// The stub reports each video's end at once; across both calls the coins rise by 50 only
		// once, and one dialog shows the doubled 100.
		string shown = Logged (() => { ad.ShowVideoAd ("2"); ad.ShowVideoAd ("2"); });
		Assert.Contains ("showVideo: 2", shown);
		Assert.Equal (coins + 50, PlayerPrefs.GetInt ("Coins", 0));
		Assert.Equal (1, Count (shown, "showAlertDialog: Congratulations! Get a double rewards, Coins: 100"));
	}

	[Fact]
	public void VideoIconTapInsideGivesOneDrink ()
	{
		int drinks = Drinks ();
		// The stub's hit rectangle spans x 10 to 109 and y 20 to 69.
		ad.ShowVideoIcon ("icon", "top", 10, 20, 100, 50, false);
		Assert.False (ad.CheckInVideoIconArea ());
		// x 500 lies outside 10 to 109, so this beginning touch misses.
		Input.touches = new Touch[] { new Touch { phase = TouchPhase.Began, position = new Vector2 (500, 40) } };
		Assert.False (ad.CheckInVideoIconArea ());
		// Inside the rectangle but in the Moved phase, so it must not count as a tap.
		Input.touches [0] = new Touch { phase = TouchPhase.Moved, position = new Vector2 (50, 40) };
		Assert.False (ad.CheckInVideoIconArea ());
		// Touch is a struct stored in the array, so this changes the stored element itself; a
		// beginning touch at (50, 40) now hits.
		Input.touches [0].phase = TouchPhase.Began;
		Assert.True (ad.CheckInVideoIconArea ());
		Assert.Equal (drinks + 1, Drinks ());
		ad.HiddenVideoIcon ();
		Assert.False (ad.CheckInVideoIconArea ());
		// With isInTrain set the icon is not offered at all; the flag is cleared again so later
		// tests are unaffected.
		ad.isInTrain = true;
		Assert.DoesNotContain ("showVideoIconPop", Logged (() => ad.ShowVideoIcon ("icon", "top", 10, 20, 100, 50, false)));
		ad.isInTrain = false;
		// Clears the leftover touch for other tests; the drinks stay up by exactly one, since the
		// misses and the hidden icon gave none.
		Input.touches = new Touch[0];
		Assert.Equal (drinks + 1, Drinks ());
	}

	[Fact]
	public void ExitShowsTheExitDialog ()
	{
		Assert.Contains ("showExitDialog: Are you sure exit game?", Logged (ad.ExitGame));
	}

	[Fact]
	public void ToastAndRewardDialogShowTheirText ()
	{
		Assert.Contains ("showAlertDialog: hi", Logged (() => ad.Toast ("hi")));
		// The reward dialog shows double the given coins: 7 gives 14.
		Assert.Contains ("Coins: 14", Logged (() => ad.ShowVideoRewardDlg (7)));
	}

	[Fact]
	public void PayIsUnpaidUnlessTheTestSetsPaidAndPaidStopsAds ()
	{
		bool? result = null;
		AdPayCallback.Instance.SetCallback ((ok, s, arr) => result = ok);
		Assert.DoesNotContain ("doCharge", Logged (() => ad.Pay ("Nope")));
		// Pack1 charges with pay id 6; the stub answers unpaid, so the callback gets false and
		// NoAds stays 0.
		Assert.Contains ("doCharge: 6,Pack1", Logged (() => ad.Pay ("Pack1")));
		Assert.False (result);
		Assert.Equal (0, PlayerPrefs.GetInt ("NoAds", 0));
		// testPaid is on only around this one charge, so the stub answers "1," and every later
		// charge answers unpaid.
		BuyAnkleAcademic.testPaid = true;
		AdPayCallback.Instance.SetCallback ((ok, s, arr) => result = ok);
		ad.Pay ("Rayo");
		BuyAnkleAcademic.testPaid = false;
		Assert.True (result);
		// After a paid purchase neither full-screen ads nor banners may be logged.
		string noAds = Logged (() => { ad.ShowFullScreenAd ("3"); ad.ShowBanner ("top"); });
		Assert.DoesNotContain ("showFullAd", noAds);
		Assert.DoesNotContain ("ShowBanner", noAds);
		// Restores NoAds so ads show again in tests that run after this one.
		PlayerPrefs.SetInt ("NoAds", 0);
	}
}
