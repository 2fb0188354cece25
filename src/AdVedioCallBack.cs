/*
 * Persistent receiver for video ad results. A plain "1" answers a one-shot callback, such as the
 * coin doubling set by SetCoinsValue, while "1_25" runs a repeatable callback bound to the video
 * icon. It also delays full-screen ads with a coroutine and schedules one on Awake.
 */
using UnityEngine;
using System.Collections;
using System;

public class AdVedioCallBack : MonoBehaviour
{
	private Action callback;
	private static AdVedioCallBack mInstance;
	public static AdVedioCallBack Instance {
		get { return mInstance; }
	}

	public int coins;

	private Action callback_vedio25;

	void Awake ()
	{
		Debug.Log ("+++AdVedioCallBack Awake: ");
		
		mInstance = this;
		DontDestroyOnLoad (gameObject);
		ShowDelayFullScreen("10");
	}




	
	public void handleResult (string result)
	{
		Debug.Log ("+++AdVedioCallBack handleResult: " + result);
		
		if (!string.IsNullOrEmpty (result)) {
			// Unlike callback, callback_vedio25 stays set after firing, so it runs on each "1_25"
			// result until CancelCallbackVedio25 clears it.
			if(result.Contains("_")){
				string[] s = result.Split('_');
				if(int.Parse(s[0]) == 1 && int.Parse(s[1]) == 25){
					
					if (callback_vedio25 != null) {
						callback_vedio25 ();
					}
				}
			}else if (int.Parse(result) == 1) {
				Debug.Log("+++AdVedioCallBack");
				if (callback != null) {
					callback ();
					callback = null;
				}
			}
		}
	}
	
	public void SetCallback (Action action)
	{
		callback = action;
	}


	IEnumerator IEShowDelay (string adNumber)
	{
		Debug.Log("+++ IEnumerator IEShowDelay()");
		
		// The delay depends on the ad number: "11" waits 5 s, "10" waits 3 s and anything else 0.3
		// s; realtimeSinceStartup keeps the wait independent of Time.timeScale.
		float delay = 0.0f;
		if (adNumber == "11")
			delay = 5;
		else if (adNumber == "10")
			delay = 3;
		else
			delay = 0.3f;

		float startTime = Time.realtimeSinceStartup + delay;
		while (Time.realtimeSinceStartup < startTime) {
			yield return 0;
		}
		
		Adunion4Unity.Instance.ShowFullScreenAd (adNumber);
		Debug.Log ("+++ Show Delay Ad after "+delay+" seconds");
	}
	
	public void ShowDelayFullScreen (string adNumber)
	{
		Debug.Log ("+++ void ShowDelayFullScreen(string adNumber)");
		StartCoroutine ("IEShowDelay", adNumber);
	}

	

	public void CancelPauseAd ()
	{
		Debug.Log ("+++ void CancelPauseAd()");
		// Stopping by name works because ShowDelayFullScreen started the coroutine with the same
		// string name.
		StopCoroutine ("IEShowDelay");
		
	}


	public void SetCoinsValue (int coins)
	{
		this.coins = coins;
		// A zero or negative amount leaves any earlier callback in place.
		if (coins > 0)
			SetCallback (VideoDoubleCallBack);
	}
	
	public void VideoDoubleCallBack ()
	{
		Adunion4Unity.Instance.HiddenVideoIcon ();
		// With coins at 50, UpdateCoins gets 50 while the reward message shows 100.
		PlayerMNG.Instance.UpdateCoins(coins);
		Adunion4Unity.Instance.ShowVideoRewardDlg (coins);
	}

	public void SetCallbackVedio25 (Action callback)
	{
		callback_vedio25 = callback;
	}
	
	public void CancelCallbackVedio25 ()
	{
		this.callback_vedio25 = null;
	}
}
