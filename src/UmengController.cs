/*
 * Wraps Umeng's Android game analytics class through JNI. The nested holder's static constructor
 * runs once, on the first read of Agent or Context. It loads UMGameAgent, passes it to
 * UMGameAnalyticsTool.Init and captures the current activity. Every lifecycle call then passes
 * that activity to a static Java method.
 */
using UnityEngine;
public class UmengController
{
    public UmengController()
    {
    }

    #region android sdk

    public static string channel = null;

    private static class SingletonHolder
    {
        public static AndroidJavaClass instance_mobclick;
        public static AndroidJavaObject instance_context;

        static SingletonHolder()
        {
            instance_mobclick = new AndroidJavaClass("com.umeng.analytics.game.UMGameAgent");
            UMGameAnalyticsLibForAndroid.UMGameAnalyticsTool.Init(instance_mobclick);
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                // Only the UnityPlayer class handle is disposed; the activity object outlives this
                // block.
                instance_context = jc.GetStatic<AndroidJavaObject>("currentActivity");
            }
        }
    }

    //init sdk
    public static void InitUmeng(string appkey){
		// EasySDK passes this channel to onResume after InitUmeng runs.
		channel = "360";
		UMGameAgentInit();
		Agent.CallStatic ("startLevel", "Game");

    }

	public static void UmengFeedBack()
	{
		// Both handles are disposed after the ShowFeedback call.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			jo.Call("ShowFeedback");
		}
	}


protected static AndroidJavaClass Agent
{
    get { return SingletonHolder.instance_mobclick; }
}

protected static AndroidJavaObject Context
{
    get { return SingletonHolder.instance_context; }
}


public static void UMGameAgentInit()
{
    Agent.CallStatic("init", Context);
}

public static void onResume()
{
    Agent.CallStatic("onResume", Context);
}

public static void onResume(string appkey, string channelId)
{
    Agent.CallStatic("onResume", Context, appkey, channelId);
}

public static void onPause()
{
    Agent.CallStatic("onPause", Context);
}

public static void onKillProcess()
{
    Agent.CallStatic("onKillProcess", Context);
}
#endregion
}
