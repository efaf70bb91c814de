// Stand-in for the Umeng analytics plugin: Analytics and GA calls are taken and dropped (no analytics service here).
namespace Umeng
{
	public class Analytics
	{
		static string s_AppKey = "";
		static string s_ChannelId = "";

		public static string AppKey { get { return s_AppKey; } }
		public static string ChannelId { get { return s_ChannelId; } }

		public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
		{
			s_AppKey = appKey;
			s_ChannelId = channelId;
		}
		public static void SetLogEnabled(bool value) { }
		public static void onResume(string appKey, string channelId) { }
		public static void onPause() { }
		public static void onKillProcess() { }
	}

	public class GA
	{
		public static void StartLevel(string level) { }
		public static void FinishLevel(string level) { }
	}
}
