/*
 * Rewrites SDK configuration files inside the project's Plugins folder. Each file is read line by
 * line, and any line that mentions a known setting is replaced whole with a new line carrying the
 * value. The result is then written back over the same path. AndriodConfig also exports the share
 * texture as a PNG into the Android drawable-ldpi resources.
 */
using System;
using System.IO;
using UnityEngine;

public class SDKUtil
{

	public static void AndriodConfig(Texture2D shareimg, string umengAppKey,string weixinAppId,string weixinAppSecret,
	                                 string qqAppId, string qqAppSecret,string orientationStr){
		//修改AndriodManifest.xml
		string driodPath = Application.dataPath+"/Plugins/Android/AndroidManifest.xml";
		// readAndriodFile finishes and closes its reader while this argument is evaluated, before
		// saveFile truncates the same file.
		saveFile (driodPath,
		          readAndriodFile (driodPath, umengAppKey, weixinAppId, weixinAppSecret, qqAppId, qqAppSecret,orientationStr));

		//保存分享图片
		if(shareimg != null){
			string shareImgPath = Application.dataPath+"/Plugins/Android/res/drawable-ldpi/shareimg.png";
			// EncodeToPNG needs the texture marked readable in its import settings; it runs before the
			// file is opened, so a failure leaves no open or empty file.
			byte[] png = shareimg.EncodeToPNG();
			// FileMode.Create replaces any existing shareimg.png.
			BinaryWriter writer = new BinaryWriter(new FileStream(shareImgPath,FileMode.Create));

			writer.Write(png);
			writer.Flush();
			writer.Close();
			Debug.Log ("commit succuss");
		} else {
			Debug.LogError("请先把要分享的图片设置成readable，然后拖到EasySDK的shareimg");
		}
	}

	public static void IOSConfig(string umengAppKey,string weixinAppId,string weixinAppSecret,
	                             string qqAppId, string qqAppSecret,string shareTitle, string shareUrl, string adsMogoKey){

		// The iOS side edits a header of NSString declarations rather than an XML manifest.
		string path = Application.dataPath+"/Plugins/iOS/MyParameters.h";

		saveFile (path, readIOSFile (path, umengAppKey, weixinAppId, weixinAppSecret, qqAppId, qqAppSecret, shareTitle, shareUrl, adsMogoKey));
	}

	/// <summary>
	/// 没有找到性能更好的忽略换行符结束一行的方法了，只能这么组织字符串变量了
	/// </summary>
	/// <returns>The andriod file.</returns>
	/// <param name="path">Path.</param>
	/// <param name="umengAppKey">Umeng app key.</param>
	/// <param name="weixinAppId">Weixin app identifier.</param>
	/// <param name="weixinAppSecret">Weixin app secret.</param>
	/// <param name="qqAppId">Qq app identifier.</param>
	/// <param name="qqAppSecret">Qq app secret.</param>
	public static string readAndriodFile(string path, string umengAppKey,string weixinAppId,
	                                   string weixinAppSecret, string qqAppId, string qqAppSecret,string orientationStr){
		StreamReader sr = File.OpenText(path);
		string text = string.Empty;
		string nextLine;
		while ((nextLine = sr.ReadLine()) != null) {
			// A match replaces the entire line, so each meta-data element must sit on a line of
			// its own; any attributes or indentation sharing that line are lost.
			if(nextLine.Contains("UMENG_APPKEY") && nextLine.Contains("meta-data")){
				// A null key is concatenated here as an empty value. The qq entries below instead
				// keep the original line when their value is null.
				nextLine = "<meta-data android:name=\"UMENG_APPKEY\" android:value=\"" + umengAppKey + "\"/>";
			}
			
			if(nextLine.Contains("weixinAppID") && nextLine.Contains("meta-data")){
				nextLine = "<meta-data android:name=\"weixinAppID\" android:value=\"" + weixinAppId + "\"/>";
			}
			
			if(nextLine.Contains("weixinAppSecret") && nextLine.Contains("meta-data")){
				nextLine = "<meta-data android:name=\"weixinAppSecret\" android:value=\"" + weixinAppSecret + "\"/>";
			}
			
			if(nextLine.Contains("qqAppID") && nextLine.Contains("meta-data")){
				if(qqAppId != null)
					nextLine = "<meta-data android:name=\"qqAppID\" android:value=\"" + qqAppId + "\"/>";
			}
			
			if(nextLine.Contains("qqAppSecret") && nextLine.Contains("meta-data")){
				if(qqAppSecret != null)
					nextLine = "<meta-data android:name=\"qqAppSecret\" android:value=\"" + qqAppSecret + "\"/>";
			}

			if(nextLine.Contains("android:screenOrientation")){
				// The mapping is case-sensitive: LandscapeLeft or AutoRotation become landscape,
				// PortraitUpsideDown becomes portrait, and any other string goes in unchanged. The
				// new value is lowercase, so the Portrait check cannot undo a landscape result.
				if(orientationStr.Contains("Landscape") || orientationStr.Contains("AutoRotation"))
					orientationStr = "landscape";
				if(orientationStr.Contains("Portrait"))
					orientationStr = "portrait";

				// Only the attribute is written, so it must stand alone on its line in the
				// manifest.
				nextLine = "android:screenOrientation=\"" + orientationStr + "\"";
			}

			// Lines are joined with a line feed whatever the input used, and the output always
			// ends with one.
			text += nextLine+"\n";
		}
		sr.Close();
		sr.Dispose();
		return text;
	}

	/// <summary>
	/// 没有找到性能更好的忽略换行符结束一行的方法了，只能这么组织字符串变量了
	/// </summary>
	/// <returns>The IOS file.</returns>
	/// <param name="path">Path.</param>
	/// <param name="umengAppKey">Umeng app key.</param>
	/// <param name="weixinAppId">Weixin app identifier.</param>
	/// <param name="weixinAppSecret">Weixin app secret.</param>
	/// <param name="qqAppId">Qq app identifier.</param>
	/// <param name="qqAppSecret">Qq app secret.</param>
	/// <param name="shareUrl">Share URL.</param>
	/// <param name="adsMogoKey">Ads mogo key.</param>
	public static string readIOSFile(string path, string umengAppKey,string weixinAppId,
	                                 string weixinAppSecret, string qqAppId, string qqAppSecret,string shareTitle, string shareUrl, string adsMogoKey){
		string text = string.Empty;
		StreamReader sr = File.OpenText (path);
		string nextLine;
		while ((nextLine = sr.ReadLine()) != null) {
			// Header lines are found by their pointer name, such as *umengAppKey; a null or empty
			// value leaves the original line untouched.
			if(nextLine.Contains("*umengAppKey")){
				if(umengAppKey != null && umengAppKey != string.Empty)
					nextLine = "NSString *umengAppKey = @\"" + umengAppKey+ "\";";
			}
			
			if(nextLine.Contains("*weixinAppId")){
				if(weixinAppId != null && weixinAppId != string.Empty)
					nextLine = "NSString *weixinAppId = @\"" + weixinAppId + "\";";
			}
			
			if(nextLine.Contains("*weixinAppSecret")){
				if(weixinAppSecret != null && weixinAppSecret != string.Empty)
					nextLine = "NSString *weixinAppSecret = @\"" + weixinAppSecret + "\";";
			}
			
			if(nextLine.Contains("*qqAppId")){
				if(qqAppId != null && qqAppId != string.Empty)
					nextLine = "NSString *qqAppId = @\"" + qqAppId + "\";";
			}
			
			if(nextLine.Contains("*qqAppSecret")){
				if(qqAppSecret != null && qqAppSecret != string.Empty)
					nextLine = "NSString *qqAppSecret = @\"" + qqAppSecret + "\";";
			}
			      
			if(nextLine.Contains("*shareTitle")){
				if(shareTitle != null && shareTitle != string.Empty)
					nextLine = "NSString *shareTitle = @\"" + shareTitle + "\";";
			}
			
			if(nextLine.Contains("*shareUrl")){
				if(shareUrl != null && shareUrl != string.Empty)
					nextLine = "NSString *shareUrl = @\"" + shareUrl + "\";";
			}
			
			// The match is case-sensitive, so the header must spell the name adsMogokey with a
			// lowercase k.
			if(nextLine.Contains("*adsMogokey")){
				if(adsMogoKey != null && adsMogoKey != string.Empty)
					nextLine = "NSString *adsMogokey = @\"" + adsMogoKey + "\";";
			}
			      
			text += nextLine + "\n";
		}
		sr.Close();
		sr.Dispose();
		return text;
	}
	
	public static void saveFile(string path, string text){
		// FileMode.Create truncates an existing file, so the full new content must already be in
		// text before this call.
		StreamWriter sw = new StreamWriter(new FileStream(path, FileMode.Create, FileAccess.Write));
		sw.Write(text);
		sw.Flush();
		sw.Close();
	}
}
