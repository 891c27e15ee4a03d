// Stand-in of the Bugly crash-report plug-in (BuglyAgent): each call only logs that it was made.
using UnityEngine;

public static class BuglyAgent
{
	public static void InitWithAppId(string appId)
	{
		Debug.Log("BuglyAgent.InitWithAppId(" + appId + ")");
	}

	public static void EnableExceptionHandler()
	{
		Debug.Log("BuglyAgent.EnableExceptionHandler()");
	}
}
