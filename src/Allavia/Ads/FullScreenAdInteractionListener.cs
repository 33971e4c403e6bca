using ByteDance.Union;
using UnityEngine;

namespace Allavia.Ads {
	/// <summary>
	/// Logs what the SDK tells of a full-screen video being shown.
	/// </summary>
	public class FullScreenAdInteractionListener : IFullScreenVideoAdInteractionListener {
		public void OnAdShow() {
			Debug.Log("[FullScreenAdInteractionListener] Ad shown");
		}

		public void OnAdClose() {
			Debug.Log("[FullScreenAdInteractionListener] Ad closed");
		}
	}

	/// <summary>
	/// Listens for app downloads an ad starts.
	/// </summary>
	public class AppDownloadListener : IAppDownloadListener {
	}
}
