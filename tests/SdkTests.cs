/*
 * Checks the SDK demo through the lines its Android bridge writes to the captured console, which
 * Android() picks out by their prefix. Startup writes four calls first (init, level start, resume
 * and share setup), so later tests skip those four and compare the rest in order. The config test
 * points Application.dataPath at a temporary copy of the shipped manifest and header. It runs
 * SSWSdkConfig, then checks the rewritten files and the written share image.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SdkTests : Play
{
	string[] Android ()
	{
		// Keeps only bridge lines, in the order the calls were made.
		return output.ToString ().Split ('\n').Where (l => l.StartsWith ("android: ")).ToArray ();
	}

	[Fact]
	public void StartInitialisesUmengThenSocialSharing ()
	{
		Runner.Start ("demo", false);
		Assert.Equal (new[] {
			"android: UMGameAgent.init(currentActivity)",
			"android: UMGameAgent.startLevel(\"Game\")",
			"android: UMGameAgent.onResume(currentActivity, \"YOUR_UMENG_APP_KEY\", \"360\")",
			"android: currentActivity.initShare(\"YOUR_UMENG_APP_KEY\", \"分享标题\", \"分享内容\", \"http://www.studio.example\", true, true, true)"
		}, Android ());
	}

	[Fact]
	public void PauseAndResumeFollowTheStateStartingWithTheStartupCallAndQuitKillsTheProcess ()
	{
		Runner.Start ("demo", false);
		// Each pause message reports its state, including a resume right after the startup resume;
		// Application.Quit then reports onKillProcess.
		Run ("send EasySDK OnApplicationPause false", "send EasySDK OnApplicationPause true", "send EasySDK OnApplicationPause false");
		Application.Quit ();
		Assert.Equal (new[] {
			"android: UMGameAgent.onResume(currentActivity, \"YOUR_UMENG_APP_KEY\", \"360\")",
			"android: UMGameAgent.onPause(currentActivity)",
			"android: UMGameAgent.onResume(currentActivity, \"YOUR_UMENG_APP_KEY\", \"360\")",
			"android: UMGameAgent.onKillProcess(currentActivity)"
		}, Android ().Skip (4));
		Assert.True (Engine.Quitting);
	}

	[Fact]
	public void DemoButtonsShareAndOpenFeedback ()
	{
		Runner.Start ("demo", false);
		// Three GUI clicks, each followed by a frame, yield just two bridge calls: share, then
		// feedback.
		Run ("gui 250 20", "frames 1", "gui 10 10", "frames 1", "gui 250 100", "frames 1");
		Assert.Equal (new[] {
			"android: currentActivity.openShare(\"分享内容\", \"标题\")",
			"android: currentActivity.ShowFeedback()"
		}, Android ().Skip (4));
	}

	[Fact]
	public void PlatformCallsReachTheActivityWithTheirArguments ()
	{
		Runner.Start ("demo", false);
		// ShowRank reaches a different native form for each argument count, and the score reaches
		// the activity as a string.
		Run ("call SSWPlatform.InitSSW app secret", "call SSWPlatform.ReportScore 42", "call SSWPlatform.ShowRank",
			"call SSWPlatform.ShowRank true", "call SSWPlatform.ShowRank false level");
		Assert.Equal (new[] {
			"android: currentActivity.SSWInit(\"app\", \"secret\")",
			"android: currentActivity.SSWUpdateScore(\"42\")",
			"android: currentActivity.SSWShowRank()",
			"android: currentActivity.SSWShowRank(true)",
			"android: currentActivity.SSWShowRank(false, \"level\")"
		}, Android ().Skip (4));
	}

	[Fact]
	public void ConfigRewritesTheShippedManifestAndHeaderAndWritesTheShareImage ()
	{
		// The work is done on copies so the shipped assets stay untouched, and the ldpi folder is
		// created for the share image.
		string assets = Directory.CreateTempSubdirectory ().FullName;
		foreach (string file in new[] { "Plugins/Android/AndroidManifest.xml", "Plugins/iOS/MyParameters.h" }) {
			Directory.CreateDirectory (Path.GetDirectoryName (Path.Combine (assets, file)));
			File.Copy (Path.Combine (AppContext.BaseDirectory, "Assets", file), Path.Combine (assets, file));
		}
		Directory.CreateDirectory (Path.Combine (assets, "Plugins/Android/res/drawable-ldpi"));
		string keep = Application.dataPath;
		// dataPath is restored in finally so later tests see the real one.
		Application.dataPath = assets;
		try {
			Runner.Start ("demo", false);
			EasySDK sdk = Get<EasySDK> ("EasySDK");
			sdk.weixinAppId = "wx1";
			// Null qqAppId and the empty shareTitle are written as empty values, while untouched
			// fields keep their configured values.
			sdk.qqAppId = null;
			sdk.shareTitle = "";
			Run ("send EasySDK SSWSdkConfig LandscapeLeft");
			string manifest = File.ReadAllText (Path.Combine (assets, "Plugins/Android/AndroidManifest.xml"));
			Assert.Contains ("\n<meta-data android:name=\"UMENG_APPKEY\" android:value=\"YOUR_UMENG_APP_KEY\"/>\n", manifest);
			Assert.Contains ("\n<meta-data android:name=\"weixinAppID\" android:value=\"wx1\"/>\n", manifest);
			Assert.Contains ("\n<meta-data android:name=\"qqAppID\" android:value=\"\"/>\n", manifest);
			Assert.Contains ("\n<meta-data android:name=\"qqAppSecret\" android:value=\"YOUR_QQ_APP_SECRET\"/>\n", manifest);
			// LandscapeLeft is written as landscape, PortraitUpsideDown as portrait, and sensor
			// passes through unchanged.
			Assert.Contains ("\nandroid:screenOrientation=\"landscape\"\n", manifest);
			string header = File.ReadAllText (Path.Combine (assets, "Plugins/iOS/MyParameters.h"));
			Assert.Contains ("NSString *weixinAppId = @\"wx1\";\nNSString *weixinAppSecret = @\"YOUR_WEIXIN_APP_SECRET\";\nNSString *qqAppId = @\"\";\n", header);
			Assert.Contains ("NSString *shareTitle = @\"\";\nNSString *shareUrl = @\"http://www.studio.example\";\nNSString *adsMogokey = @\"YOUR_ADSMOGO_KEY\";\n", header);
			byte[] png = File.ReadAllBytes (Path.Combine (assets, "Plugins/Android/res/drawable-ldpi/shareimg.png"));
			// Only the PNG signature is checked.
			Assert.Equal (new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take (4));

			Run ("send EasySDK SSWSdkConfig PortraitUpsideDown");
			Assert.Contains ("\nandroid:screenOrientation=\"portrait\"\n", File.ReadAllText (Path.Combine (assets, "Plugins/Android/AndroidManifest.xml")));
			Run ("send EasySDK SSWSdkConfig sensor");
			Assert.Contains ("\nandroid:screenOrientation=\"sensor\"\n", File.ReadAllText (Path.Combine (assets, "Plugins/Android/AndroidManifest.xml")));
		} finally {
			Application.dataPath = keep;
		}
	}
}
