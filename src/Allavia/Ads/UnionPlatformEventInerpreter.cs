/*
 * Resets the per-session ad counters on Init and reloads the lifetime counters from the save
 * system, each defaulting to 0; ad events are only printed, not counted.
 */
using UnityEngine;

namespace Allavia.Ads {
	public class UnionPlatformEventInerpreter : AdEventInterpreter {
		public override void Init() {
			adsStartedSession = 0;
			adsCompletedSession = 0;
			adsClickedSession = 0;

			adsStartedLifeTime = GameManager.saveSystem.GetValue<int>(adsStartedLifeTimeKey, 0);
			adsCompletedLifeTime = GameManager.saveSystem.GetValue<int>(adsCompletedLifeTimeKey, 0);
			adsClickedLifeTime = GameManager.saveSystem.GetValue<int>(adsClickedLifeTimeKey, 0);
		}

		public override void ProcessAdEvent(AdEventInfo eventInfo) {
			print("[UnionPlatformEventInerpreter] Ad event: " + eventInfo.adType + " - " + eventInfo.eventType);
		}
	}
}
