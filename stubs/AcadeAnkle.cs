// Stand-in for the ad SDK (com.anoyacademic.AcadeAnkle), an ad service that can't run here: each ad or dialog is a log line,
// and a video plays to its end at once and reports "1" (or "1_25" for the video icon) to the handle name.
using UnityEngine;
using android.app;
using com.unity3d.player;

namespace com.anoyacademic
{
	public class AcadeAnkle
	{
		static string handleName;
		static bool iconShown;
		static int iconX, iconY, iconW, iconH;

		public static void init (Activity activity)
		{
			Debug.Log ("AcadeAnkle init");
		}

		public static void setHandleName (Activity activity, string name)
		{
			handleName = name;
		}

		public static void showFullAd (Activity activity, string type)
		{
			Debug.Log ("AcadeAnkle showFullAd: " + type);
		}

		public static void showExitDialog (Activity activity, string message)
		{
			Debug.Log ("AcadeAnkle showExitDialog: " + message);
		}

		public static void showAlertDialog (string message)
		{
			Debug.Log ("AcadeAnkle showAlertDialog: " + message);
		}

		public static void showVideo (Activity activity, string type)
		{
			Debug.Log ("AcadeAnkle showVideo: " + type);
			UnityPlayer.UnitySendMessage (handleName, "handleResult", "1");
		}

		public static void showVideoIconPop (string imgName, string position, int x, int y, int w, int h, bool animation)
		{
			Debug.Log ("AcadeAnkle showVideoIconPop: " + imgName);
			iconShown = true;
			iconX = x;
			iconY = y;
			iconW = w;
			iconH = h;
		}

		public static void hiddenVideoIcon ()
		{
			iconShown = false;
		}

		public static bool checkVideoIconClick (float x, float y)
		{
			if (!iconShown || x < iconX || x >= iconX + iconW || y < iconY || y >= iconY + iconH)
				return false;
			Debug.Log ("AcadeAnkle showVideo: 25");
			UnityPlayer.UnitySendMessage (handleName, "handleResult", "1_25");
			return true;
		}
	}
}
