// Stand-in for Unity Ads (UnityEngine.Advertisements): always ready; a shown ad is reported as
// watched to the end at once.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		// An ad ends within Show, so none is ever showing between frames.
		public static bool isShowing { get { return false; } }

		public static bool IsReady() { return true; }

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Ads: ad shown: Finished");
			options.resultCallback(ShowResult.Finished);
		}
	}
}
