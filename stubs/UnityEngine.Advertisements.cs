// Stand-in for the Unity Ads SDK, with no network: it initializes with any game id that is not
// empty and is ready from then on; a video "shown" is a printed line.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool isInitialized { get; private set; }

		public static void Initialize (string gameId)
		{
			if (!string.IsNullOrEmpty (gameId))
				isInitialized = true;
		}

		public static bool IsReady ()
		{
			return isInitialized;
		}

		public static void Show ()
		{
			Show (null, null);
		}

		/// <summary>
		/// Reports Finished to the callback when ready, Failed when not.
		/// </summary>
		public static void Show (string placementId, ShowOptions showOptions)
		{
			Debug.Log ("Unity Ads " + (placementId ?? "video") + (IsReady () ? " shown" : " not ready"));
			showOptions?.resultCallback (IsReady () ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}
