/*
 * Keeps one persistent EasySDK object. In Start it sets up Umeng analytics and the social share
 * module on Android, and it forwards app pause, resume and quit to analytics. Its static Call
 * methods route share and feedback requests through that object. SSWSdkConfig writes the key
 * fields into the Android manifest and the iOS parameter header through SDKUtil.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class EasySDK : MonoBehaviour
{
	private static EasySDK instance = null;
	public static EasySDK Instance{
		get{
			if(instance == null){
				// Uses an EasySDK already in the scene if there is one, and creates a new
				// GameObject only when none exists.
				instance = FindObjectOfType(typeof(EasySDK)) as EasySDK;
				if(instance == null){
					GameObject go = new GameObject("EasySDK");
					instance = go.AddComponent<EasySDK>();
				}
			}
			return instance;
		}
	}

	#region iOS SDK
	/// <summary>
	/// __Internal binds these externs to native functions linked into the iOS player itself.
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _umengShare (string shareContent);

	[DllImport("__Internal")]
	public static extern void _umengFeedBack();

	[DllImport("__Internal")]
	public static extern void _initAds (int adsPoint);

	[DllImport("__Internal")]
	public static extern void _showAds();

	[DllImport("__Internal")]
	public static extern void _hideAds ();

	[DllImport("__Internal")]
	public static extern void _purchases (string productID);
	#endregion

	#region properties

	public Texture2D shareimg;
	public string umengAppKey = "YOUR_UMENG_APP_KEY";
	public bool shareUseQQ = true;
	public bool shareUseWeixin = true;
	public bool shareUseWeibo = true;
	public string weixinAppId = "YOUR_WEIXIN_APP_ID";
	public string weixinAppSecret = "YOUR_WEIXIN_APP_SECRET";
	public string qqAppId = "YOUR_QQ_APP_ID";
	public string qqAppSecret = "YOUR_QQ_APP_SECRET";
	public string shareTitle = "分享标题";
	/// <summary>
	/// This field is not public, so the inspector cannot set it; InitSocial receives it as the
	/// default share text.
	/// </summary>
	string shareContent = "分享内容";
	public string shareUrl = "http://www.studio.example";
	string adsMogoKey = "YOUR_ADSMOGO_KEY";
	#endregion

	#region lunch

	void Awake(){
		Debug.Log ("awake+++++++EasySDK");

		// The first instance survives scene loads, and any later copy destroys its own GameObject,
		// so static calls keep reaching the first one.
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (this.gameObject);
		} else {
			if (this != instance) {//防止重启Levle时重复创建不必要的gameObject
				Destroy (this.gameObject);
				return;
			}
		}
	}

	// Use this for initialization
	void Start () {
		// InitUmeng sets UmengController.channel, which the onResume call on the next line passes
		// along, so these two calls must stay in this order.
		UmengController.InitUmeng (umengAppKey);
		UmengController.onResume (umengAppKey, UmengController.channel);
		SocialSdkController.InitSocial (umengAppKey, shareTitle, shareContent, shareUrl, shareUseQQ, shareUseWeixin, shareUseWeibo);
	}
	
	/// <summary>
	/// The engine passes the state: true when the app goes to the background, false when it runs
	/// again (also once at startup).
	/// </summary>
	void OnApplicationPause (bool pauseStatus) {
		if (pauseStatus)
			UmengController.onPause ();
		else
			UmengController.onResume (umengAppKey, UmengController.channel);
	}

	void OnApplicationQuit(){
		UmengController.onKillProcess ();
	}
	#endregion

	#region sdk

	void UmengShare(string shareContent){
		SocialSdkController.OpenShare (shareContent);
	}

	void UmengShare(string shareContent, string shareTitle){
		SocialSdkController.OpenShare (shareContent, shareTitle);
	}

	void UmengFeedBack(){
		UmengController.UmengFeedBack ();
	}
	#endregion

	#region interface

	public static void  CallShare(string shareContent){
		// Reads the instance field directly rather than Instance, so an EasySDK must already have
		// run Awake; this path never creates one.
		instance.UmengShare (shareContent);
	}

	public static void CallShare(string shareContent, string shareTitle){
		instance.UmengShare (shareContent, shareTitle);
	}

	public static void CallFeedBack(){
		instance.UmengFeedBack ();
	}

	public static void CallInitAds (int adsPoint)
	{
	}

	public static void CallShowAds ()
	{
	}

	public static void CallHideAds ()
	{
	}

	public static void CallPurchases(string productID){
	}

	#endregion

	/// <summary>
	/// Rewrites the Android manifest and the iOS header with this component's inspector values;
	/// orientationStr only affects the Android screenOrientation line.
	/// </summary>
	public void SSWSdkConfig(string orientationStr){
		SDKUtil.AndriodConfig (shareimg, umengAppKey, weixinAppId, weixinAppSecret, qqAppId, qqAppSecret,orientationStr);
		SDKUtil.IOSConfig (umengAppKey, weixinAppId, weixinAppSecret, qqAppId, qqAppSecret, shareTitle, shareUrl, adsMogoKey);
	}

	#region callBack
	
	public void ShareCallBack(){
		Debug.Log ("UnityShareCallBack");
	}
	
	public void ShareCallBackFailed(){
		Debug.Log ("UnityShareCallBackFailed");
	}

	public void PaySuccess (string productID)
	{
		Debug.Log ("PaySuccess-"+productID);
	}

	public void PayFailed (string productID)
	{
		Debug.Log ("PayFailed-" + productID);
	}

	#endregion
}
