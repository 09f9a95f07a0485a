/*
 * Forwards leaderboard calls to the current Unity Android activity. Each method looks up
 * UnityPlayer.currentActivity and calls a Java method on it by name (SSWInit, SSWUpdateScore or
 * SSWShowRank), passing its arguments unchanged.
 */
using UnityEngine;

public class SSWPlatform
{
	public SSWPlatform ()
	{
	}

	public static void InitSSW (string appid, string secret)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("SSWInit", appid, secret);
	}
	public static void ReportScore (string score)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		// The score travels as a string, so the Java method must take a String parameter.
		jo.Call("SSWUpdateScore", score);
	}
	
	//展示排行版   
	public static void ShowRank ()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("SSWShowRank");
	}
	
        //按传入的值不同展示不同的排行榜版    
	public static void ShowRank (bool order)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		// The Java method is matched by argument types, so each C# overload needs a matching
		// SSWShowRank on the activity.
		jo.Call("SSWShowRank", order);
	}      
//        按传入的值不同展示不同的排行榜版   关卡模式
	public static void ShowRank (bool order, string mode)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("SSWShowRank", order, mode);
	}
}
