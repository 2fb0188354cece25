// Stand-in for the Android side of the Unity player (com.unity3d.player.UnityPlayer, its activity and window), which can't run here.
using UnityEngine;
using android.view;

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static android.app.Activity currentActivity = new android.app.Activity ();

		public static void UnitySendMessage (string gameObjectName, string methodName, string message)
		{
			GameObject.Find (gameObjectName).SendMessage (methodName, message);
		}
	}
}

namespace android.app
{
	public class Activity
	{
		Window window = new Window ();

		public void runOnUiThread (AndroidJavaRunnable runnable)
		{
			runnable ();
		}

		public Window getWindow ()
		{
			return window;
		}
	}
}

namespace android.view
{
	public class Window
	{
	}
}
