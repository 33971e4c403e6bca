/*
 * Checks that the event interpreter resets session counters and reads lifetime counters from a
 * temporary save file, and that GameSettingsData survives a JSON round trip.
 */
using System.IO;
using Newtonsoft.Json;
using Xunit;

namespace Allavia.Ads.Tests {
	/// <summary>
	/// The event interpreter over the save file, and the settings record.
	/// </summary>
	public class GameDataTests : AdsTest {
		[Fact]
		public void Interpreter_ResetsTheSession_ReadsLifetimeCounters_AndPrintsEvents() {
			string path = Path.GetTempFileName();
			// Only two lifetime keys are written, so the clicked count must fall back to its
			// default of 0, giving 3, 2, 0.
			File.WriteAllText(path, "{ \"adsStartedLifeTime\": 3, \"adsCompletedLifeTime\": 2 }");
			GameManager.saveSystem = new SaveSystem(path);
			// Nonzero session counts show that Init sets every session counter back to 0.
			var interpreter = new UnionPlatformEventInerpreter() { adsStartedSession = 5, adsClickedSession = 1 };

			interpreter.Init();
			interpreter.ProcessAdEvent(new AdEventInfo() { adType = AdType.Banner, eventType = AdEventType.BANNER_AD_LOADED });

			Assert.Equal(new[] { 0, 0, 0 }, new[] { interpreter.adsStartedSession, interpreter.adsCompletedSession, interpreter.adsClickedSession });
			Assert.Equal(new[] { 3, 2, 0 }, new[] { interpreter.adsStartedLifeTime, interpreter.adsCompletedLifeTime, interpreter.adsClickedLifeTime });
			Assert.Equal(1, Count("[UnionPlatformEventInerpreter] Ad event: Banner - BANNER_AD_LOADED"));

			// With the file deleted GetValue returns the default, so a second Init reads a
			// lifetime start count of 0.
			File.Delete(path);
			interpreter.Init();
			Assert.Equal(0, interpreter.adsStartedLifeTime);
		}

		[Fact]
		public void GameSettingsData_RoundTripsThroughJson() {
			var settings = new GameSettingsData() { binaryInstallTime = "2026-12-13T10:00:00Z", installDataSaved = true };

			var read = JsonConvert.DeserializeObject<GameSettingsData>(JsonConvert.SerializeObject(settings));

			Assert.Equal("2026-12-13T10:00:00Z", read.binaryInstallTime);
			Assert.True(read.installDataSaved);
		}
	}
}
