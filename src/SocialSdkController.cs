/*
 * Bridges to the Android share module by calling methods on UnityPlayer.currentActivity, one to
 * configure sharing and one to open the share bar.
 */
using UnityEngine;

public class SocialSdkController
{
	public SocialSdkController ()
	{
	}


	#region andriod

	/** 初始化分享模块，各个部分均可设置否并且可以通过此方法设置或更改  
	 * umengAppKey  友盟的umengAppKey
	 * title        分享的标题
	 * content      分享中含有的默认内容
	 * url          分享的url
	 * useQQ        开启分享QQ
	 * useWeixin    开启分享微信
	 * useWeibo     开启分享微博
	 */
	public static void InitSocial(string umengAppKey, string title, string content, string url, bool useQQ, bool useWeixin,bool useWeibo){
		object[] phrase = new object[]{umengAppKey, title, content, url, useQQ, useWeixin, useWeibo};
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		// The object array becomes the params argument itself, so initShare receives seven
		// separate arguments rather than one array.
		jo.Call("initShare",phrase);
	}

	/** 显示分享底部bar，通过参数确定内容和分享的标题
	 * shareContent      分享中的内容
	 * shareTitle        分享的标题
	 */
	public static void OpenShare(string shareContent, string shareTitle){
		Debug.Log(shareTitle);
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"); 
		// A string array also converts to object[], so openShare receives two String arguments,
		// content first and then title.
		jo.Call("openShare",new string[] {shareContent, shareTitle});
	}
	
	/** 显示分享底部bar，通过参数确定分享的内容
	 * shareContent      分享中的内容
	 */
	public static void OpenShare(string shareContent){
		OpenShare(shareContent, string.Empty);
	}
	#endregion
}
