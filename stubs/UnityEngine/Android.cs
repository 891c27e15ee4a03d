// Part of the stand-in of the Unity engine: the Android bridge (the activity only logs the calls made on it).
using System;

namespace UnityEngine
{
	/// <summary>Call logs "Method(arg1,arg2)" with Debug.Log and appends it to EngineHost.AndroidCalls; nothing else.</summary>
	public class AndroidJavaObject
	{
		public void Call(string methodName, params object[] args)
		{
			string call = methodName + "(" + string.Join(",", Array.ConvertAll(args ?? new object[0], a => a == null ? "null" : a.ToString())) + ")";
			lock (EngineHost.AndroidCalls)
				EngineHost.AndroidCalls.Add(call);
			Debug.Log(call);
		}

		/// <summary>Every static field reads as a stand-in activity object.</summary>
		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (typeof(FieldType) == typeof(AndroidJavaObject))
				return (FieldType)(object)new AndroidJavaObject();
			return default(FieldType);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}
	}
}
