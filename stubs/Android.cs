// Stand-in for the Android side (Unity's Java bridge and Umeng's analytics helper): there is no
// device, so each call prints one line naming the object, the method and every argument.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly string name;

		internal AndroidJavaObject (string name)
		{
			this.name = name;
		}

		public T GetStatic<T> (string fieldName)
		{
			return (T)(object)new AndroidJavaObject (fieldName);
		}

		public void Call (string methodName, params object[] args)
		{
			Console.WriteLine ("android: " + name + "." + methodName + "(" + string.Join (", ", args.Select (Show)) + ")");
		}

		public void CallStatic (string methodName, params object[] args)
		{
			Call (methodName, args);
		}

		static string Show (object arg)
		{
			if (arg is string)
				return "\"" + arg + "\"";
			if (arg is bool)
				return (bool)arg ? "true" : "false";
			AndroidJavaObject o = arg as AndroidJavaObject;
			return o != null ? o.name : Convert.ToString (arg, CultureInfo.InvariantCulture);
		}

		public void Dispose ()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className.Substring (className.LastIndexOf ('.') + 1))
		{
		}
	}
}

namespace UMGameAnalyticsLibForAndroid
{
	public static class UMGameAnalyticsTool
	{
		public static UnityEngine.AndroidJavaClass Agent { get; private set; }

		public static void Init (UnityEngine.AndroidJavaClass agent)
		{
			Agent = agent;
		}
	}
}
