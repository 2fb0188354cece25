/*
 * Receives purchase results as comma-separated text, records a no-ads flag in PlayerPrefs on
 * success, and answers the one pending callback from SetCallback; Awake publishes the instance and
 * keeps it across scenes.
 */
using UnityEngine;
using System;

public class AdPayCallback : MonoBehaviour
{
	private Action<bool, String, String[]> callback_Bool;

	private static AdPayCallback mInstance;

	public static AdPayCallback Instance{
		get {
			return mInstance;
		}
	}


	void Awake ()
	{
		Debug.Log ("+++AdPayCallback Awake: ");
		mInstance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void handleResult (string result)
	{
		Debug.Log ("+++AdPayCallback handleResult: " + result);
		if (!string.IsNullOrEmpty (result)) {
			string[] s = result.Split (',');
			// A first field of "1" means paid; any other value reports false, and either way the
			// callback is cleared so it fires once.
			if (s [0].Equals ("1")) {
				Debug.Log ("+++AdPayCallback payid : " + s [1]);
				Debug.Log ("+++AdPayCallback payStr : " + s [2]);
				PlayerPrefs.SetInt("NoAds", 1);
				if (callback_Bool != null) {
					callback_Bool (true, null, null);
					callback_Bool = null;
				}
			}else if(callback_Bool != null) {
				callback_Bool (false, null, null);
				callback_Bool = null;
			}
		}
	}

	public void SetCallback (Action<bool, String, String[]> action)
	{
		callback_Bool = action;
	}

	public void LateUpdate ()
	{
	}
}
