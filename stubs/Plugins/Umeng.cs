// Stand-in of the Umeng analytics plug-in (Umeng.Analytics): each call only logs that it was made.
using UnityEngine;

namespace Umeng
{
	public static class Analytics
	{
		public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
		{
			Debug.Log("Umeng.Analytics.StartWithAppKeyAndChannelId(" + appKey + "," + channelId + ")");
		}

		public static void SetLogEnabled(bool value)
		{
			Debug.Log("Umeng.Analytics.SetLogEnabled(" + value + ")");
		}
	}
}
