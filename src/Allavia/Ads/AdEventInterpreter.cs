using UnityEngine;

namespace Allavia.Ads {
	/// <summary>
	/// Takes the ad events the provider sends; counts ads for this session and for the player's
	/// lifetime, the latter kept in the save system under the lifetime keys.
	/// </summary>
	public abstract class AdEventInterpreter : MonoBehaviour {
		protected const string adsStartedLifeTimeKey = "adsStartedLifeTime";
		protected const string adsCompletedLifeTimeKey = "adsCompletedLifeTime";
		protected const string adsClickedLifeTimeKey = "adsClickedLifeTime";

		public int adsStartedSession;
		public int adsCompletedSession;
		public int adsClickedSession;
		public int adsStartedLifeTime;
		public int adsCompletedLifeTime;
		public int adsClickedLifeTime;

		public abstract void Init();
		public abstract void ProcessAdEvent(AdEventInfo eventInfo);
	}
}
