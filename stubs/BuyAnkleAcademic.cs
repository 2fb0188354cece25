// Stand-in for the billing SDK (buycoms.anyacademic.BuyAnkleAcademic), a billing service that can't run here:
// every charge answers unpaid, "0,payid,payStr", unless a test's own call sets testPaid.
using UnityEngine;
using android.app;
using com.unity3d.player;

namespace buycoms.anyacademic
{
	public class BuyAnkleAcademic
	{
		public static bool testPaid;
		static string handleName;

		public static void onCreate (Activity activity)
		{
			Debug.Log ("BuyAnkleAcademic onCreate");
		}

		public static void setHandleName (string name)
		{
			handleName = name;
		}

		public static void doCharge (int payid, string payStr)
		{
			Debug.Log ("BuyAnkleAcademic doCharge: " + payid + "," + payStr);
			UnityPlayer.UnitySendMessage (handleName, "handleResult", (testPaid ? "1," : "0,") + payid + "," + payStr);
		}
	}
}
