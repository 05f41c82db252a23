// Stand-in for the Unity engine: the bridge to Android's Java classes. There is no device here, so each
// call is written to the log ("android ...") and answers with a new object named after the call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A Java object. Call/GetStatic/CallStatic write "android NAME.METHOD(ARGS)"; a void Call
	/// writes "android METHOD ARGS" (e.g. "android startActivity Intent.createChooser").</summary>
	public class AndroidJavaObject : IDisposable
	{
		/// <summary>Short name shown in the log: the class name without its package, or the call that made it.</summary>
		internal string label;

		internal AndroidJavaObject(string label, bool internalMade)
		{
			this.label = label;
		}

		public AndroidJavaObject(string className, params object[] args)
		{
			label = ShortName(className);
			Engine.Write("android new " + label + "(" + Format(args) + ")");
		}

		internal static string ShortName(string className)
		{
			int dot = className.LastIndexOf('.');
			return dot >= 0 ? className.Substring(dot + 1) : className;
		}

		internal static string Format(object[] args)
		{
			if (args == null) return "";
			List<string> parts = new List<string>();
			foreach (object a in args)
			{
				AndroidJavaObject j = a as AndroidJavaObject;
				parts.Add(j != null ? j.label : a == null ? "null" : a.ToString());
			}
			return string.Join(", ", parts);
		}

		/// <summary>The value of a call or field: a string or an AndroidJavaObject named after it.</summary>
		internal static ReturnType Result<ReturnType>(string name)
		{
			if (typeof(ReturnType) == typeof(string)) return (ReturnType)(object)name;
			if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(ReturnType)))
				return (ReturnType)(object)new AndroidJavaObject(name, true);
			return default(ReturnType);
		}

		public void Call(string methodName, params object[] args)
		{
			Engine.Write("android " + methodName + " " + Format(args));
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			string call = label + "." + methodName;
			Engine.Write("android " + call + "(" + Format(args) + ")");
			return Result<ReturnType>(call);
		}

		public ReturnType GetStatic<ReturnType>(string fieldName)
		{
			string field = label + "." + fieldName;
			Engine.Write("android " + field);
			return Result<ReturnType>(field);
		}

		/// <summary>Releases the Java reference; without a device there is none to release.</summary>
		public void Dispose()
		{
		}

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			string call = label + "." + methodName;
			Engine.Write("android " + call + "(" + Format(args) + ")");
			return Result<ReturnType>(call);
		}
	}

	/// <summary>A Java class, for its static fields and methods. GetStatic&lt;string&gt; answers "ClassName.FIELD".</summary>
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(ShortName(className), true)
		{
		}
	}
}
