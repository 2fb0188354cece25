/*
 * Bridges the game to Android ad and payment classes through JNI. A lazily built singleton loads
 * the Java classes, fetches the current activity and window, and creates two persistent
 * GameObjects whose names it registers with the Java side as result receivers. Most ad calls pass
 * straight to static Java methods, and full-screen ads are suppressed once the NoAds preference is
 * set. Purchases map product names to indexes in productArr, and while the video icon is shown, a
 * reward callback is registered in AdVedioCallBack.
 */
using UnityEngine;
using System;

/// <summary>
/// Adunion4Unity
/// 
/// </summary>
public class Adunion4Unity
{
	private readonly string AndroidAdClassName = "com.anoyacademic.AcadeAnkle";
	private readonly string UnityPlayerName = "com.unity3d.player.UnityPlayer";
	private readonly string AndroidPayClassName = "buycoms.anyacademic.BuyAnkleAcademic";

	/// <summary>
	/// productArr and pricesArr are matched by index, so they must keep the same length and order;
	/// the index is also the pay id sent to doCharge.
	/// </summary>
	public string[] productArr = new string[]{ "Rayo", "PackRayo", "TrainPro", "TrainExp", "AgentePro", "AgenteExp", "Pack1", "Pack2", "Pack3", "5000Monedas", "2500Monedas", "1000Monedas", "500Monedas", "250Monedas", "125Monedas", "75Monedas", "30Monedas", "PackStarter" };
	public string[] pricesArr = new string[]{ "$1.49","$3.99","$1.49","$3.99","$1.49","$3.99","$1.49","$2.49","$3.99","$127.49","$76.99","$49.99","$24.99","$18.99","$11.99 ","$4.99","$2.49","US$4.49" };

	/// <summary>
	/// Linear search: for example "Pack2" sits at index 7 and returns "$2.49", and an unknown id
	/// returns an empty string.
	/// </summary>
	public string GetPrice(string productId){
		int i = 0;
		foreach(string s in productArr){
			if(s.Equals(productId)){
				return pricesArr[i];
			}
			i++;
		}
		return "";
	}

	private static Adunion4Unity mInstance = null;

	private AndroidJavaClass mAndroidAdClass;
	private AndroidJavaClass mAndroidPayClass;
	private AndroidJavaObject mMaskView;
	private AndroidJavaObject mActivity;
	private AndroidJavaObject mWindow;

	private bool isShowMask = false;
	private bool isShowVideoIcon = false;
	public string imageName;
	public bool isVideoIconExit = false;
	public bool isInTrain = false;




	public static Adunion4Unity Instance {
		get {
			// mInstance is assigned before Init runs, so any later use of Instance, including from
			// the components Init creates, gets this object instead of building another.
			if (mInstance == null) {
				mInstance = new Adunion4Unity();
				mInstance.Init ();
			}
			return mInstance;
		}
	}

	private void Init ()
	{
		if (mAndroidAdClass == null) {
			mAndroidAdClass = new AndroidJavaClass (AndroidAdClassName);
		}

		if (mAndroidPayClass == null) {
			mAndroidPayClass = new AndroidJavaClass (AndroidPayClassName);
		}

		if (mActivity == null) {
			using (AndroidJavaClass jcActivity = new AndroidJavaClass(UnityPlayerName)) {
				mActivity = jcActivity.GetStatic<AndroidJavaObject>("currentActivity");
			}
		}

		if(mAndroidAdClass!=null && mActivity != null) {
			mAndroidAdClass.CallStatic ("init", mActivity);
		}

		if(mAndroidPayClass !=null && mActivity != null) {
			mAndroidPayClass.CallStatic ("onCreate", mActivity);
		}

		if (mWindow == null && mActivity != null) {
			mWindow = mActivity.Call<AndroidJavaObject>("getWindow");
		}
			
		// Adding each component runs its Awake, which sets that component's static Instance; the
		// GameObject names double as the handle names given to the Java side.
		GameObject g = new GameObject ();
		g.name = "AdVedioCallBack";
		SetHandleName (g.name);
		g.AddComponent<AdVedioCallBack>();

		GameObject g1 = new GameObject ();
		g1.name = "PayCallback";
		if(mAndroidPayClass !=null) 
			mAndroidPayClass.CallStatic ("setHandleName", g1.name);
		g1.AddComponent<AdPayCallback>();
	}

	void SetHandleName (string name)
	{
		mAndroidAdClass.CallStatic ("setHandleName",mActivity, name);
	}

	
	private void ShowMask ()
	{
		// The mask view is created on first use by either ShowMask or HideMask and reused
		// afterwards.
		if (mMaskView == null) {
			mMaskView = new AndroidJavaObject ("com.lt.simpleimage.SimpleView",mActivity);
		}

		if(mMaskView != null)
			mMaskView.Call ("Show", mWindow);
	}

	private void HideMask(){
		if (mMaskView == null) {
			mMaskView = new AndroidJavaObject ("com.lt.simpleimage.SimpleView",mActivity);
		}
		
		if(mMaskView != null)
			mMaskView.Call ("Hide", mWindow);
	}


	public void ShowMaskLogo()
	{
		// isShowMask stops repeated calls from posting duplicate work, and the view is touched
		// only on the Android UI thread via runOnUiThread.
		if (!isShowMask) {
			isShowMask = true;
			mActivity.Call ("runOnUiThread", new AndroidJavaRunnable (ShowMask));
		}
	}
	
	public void CloseMaskLogo()
	{
		if (isShowMask) {
			isShowMask = false;
			mActivity.Call("runOnUiThread", new AndroidJavaRunnable(HideMask));
		}
	}
	


	public void ShowBanner (string position)
	{
		if(PlayerPrefs.GetInt("NoAds",0) ==0)
			Debug.Log ("+++ ShowBanner: "+position);
	}

	public void CloseBanner ()
	{
		Debug.Log ("+++ CloseBanner: ");
	}




	public void ShowFullScreenAd (string type)
	{
		// AdPayCallback sets NoAds to 1 after a successful purchase, which turns these ads off;
		// video ads below are not gated.
		if(PlayerPrefs.GetInt("NoAds",0) ==0){
			Debug.Log ("+++ ShowFullScreenAd: "+type);
			mAndroidAdClass.CallStatic ("showFullAd", mActivity, type);
		}
	}

	public void ShowVideoAd (string type)
	{
		Debug.Log ("+++ ShowVideoAd: "+type);
		mAndroidAdClass.CallStatic ("showVideo", mActivity, type);
	}

	public void MoreGame ()
	{
	}

	public void ExitGame ()
	{
		if(mAndroidAdClass!=null){
			Debug.Log ("+++ ExitGame: ");
			mAndroidAdClass.CallStatic ("showExitDialog", mActivity, "Are you sure exit game?");
		}
	}
	
	public void Toast(string msg){
		Debug.Log ("+++ Show Toast:" + msg);
		mAndroidAdClass.CallStatic ("showAlertDialog", msg);
	}



	public void Pay(string payStr)
	{
		int i=0;
		// Each product equal to payStr triggers Pay with its index, e.g. "Pack1" charges id 6; an
		// unlisted name charges nothing.
		foreach (string s in productArr) {
			if(s.Equals(payStr)){
				Pay(i,payStr);
			}
			i++;
		}
	}

	public void Pay (int payid,string payStr)
	{
		if(mAndroidPayClass !=null){
			Debug.Log ("+++ pay id: "+payid);
			Debug.Log ("+++ pay Str: "+payStr);
			mAndroidPayClass.CallStatic ("doCharge",payid, payStr);
		}
	}

	
	// 观看视频双倍奖励
	public void ShowVideoRewardDlg(int coin){
		// The amount shown is doubled, e.g. 50 becomes 100.
		string tips = string.Format("Congratulations! Get a double rewards, Coins: {0}",coin *2);
		Toast(tips);
	}



	public void ShowVideoIcon (string imgName, string position, int x, int y, int w, int h, bool animation)
	{
		Debug.Log("+++ShowVideoIcon");
		// While isInTrain is true the icon is not shown and no reward callback is registered.
		if (isInTrain)
			return;
		isVideoIconExit = true;
		imageName = imgName; 
		isShowVideoIcon = true;
		// The drink reward is attached only while the icon is up: AdVedioCallBack runs it on a
		// "1_25" result, and HiddenVideoIcon detaches it.
		AdVedioCallBack.Instance.SetCallbackVedio25 (BebidasMNG._instance.RandomGiveDrink);
		mAndroidAdClass.CallStatic ("showVideoIconPop", imgName, position, x, y, w, h, animation);
	}

	public void HiddenVideoIcon ()
	{
		AdVedioCallBack.Instance.CancelCallbackVedio25 ();
		isVideoIconExit = false;
		isShowVideoIcon = false;
		mAndroidAdClass.CallStatic ("hiddenVideoIcon");
	}

	public void ShowVideoIcon0 ()
	{
	}
	
	public void ShowVideoIcon1 ()
	{
	}
	
	public bool CheckInVideoIconArea ()
	{
		
		if (!isShowVideoIcon)
			return false;
		
		// Only the first touch in its Began phase is tested; its screen position goes to Java,
		// which decides whether it hit the icon.
		if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began) {
			float x = Input.GetTouch (0).position.x;
			float y = Input.GetTouch (0).position.y;

			bool flag = mAndroidAdClass.CallStatic<bool>("checkVideoIconClick",x,y);

			Debug.Log ("+++ CheckInVideoIconArea : x: " + x + " y: " + y+"flag: "+flag);

			return flag;
		}
		return false;
	}
	
	public void LateUpdate ()
	{
	}



	/// <summary>
	/// Same as HiddenVideoIcon except that isVideoIconExit is left unchanged.
	/// </summary>
	public void HiddenVideoIcon1 ()
	{
		Debug.Log ("+++ HiddenVideoIcon()");
		AdVedioCallBack.Instance.CancelCallbackVedio25 ();
		isShowVideoIcon = false;
		mAndroidAdClass.CallStatic ("hiddenVideoIcon");
	}

}
