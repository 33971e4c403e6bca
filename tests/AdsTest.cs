using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Allavia.Ads;
using UnityEngine;
using Xunit;

// The stand-ins keep static state (the console log, Screen.width, Application.platform).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Allavia.Ads.Tests {
	/// <summary>
	/// Captures the log, where the stand-ins write every Java call, the ad events sent,
	/// and the load results and end calls handed back.
	/// </summary>
	public abstract class AdsTest : IDisposable {
		public const string ACTIVITY = "com.unity3d.player.UnityPlayer.currentActivity";

		readonly TextWriter mConsole = Console.Out;
		readonly StringWriter mLog = new StringWriter();
		protected readonly List<AdEventType> mEvents = new List<AdEventType>();
		protected readonly List<bool> mLoadResults = new List<bool>();
		protected int mEnds;

		protected AdsTest() {
			Console.SetOut(mLog);
			Screen.width = 1080;
			Application.platform = RuntimePlatform.Android;
		}

		protected string Log { get => mLog.ToString(); }

		protected int Count(string text) {
			return Regex.Matches(Log, Regex.Escape(text)).Count;
		}

		protected void OnAdEvent(AdEventInfo eventInfo) {
			mEvents.Add(eventInfo.eventType);
		}

		public void Dispose() {
			Console.SetOut(mConsole);
		}
	}
}
