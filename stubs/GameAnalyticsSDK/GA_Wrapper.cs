// Stand-in for the analytics service behind GA_Wrapper: every event it receives is kept, as
// given, in Events (the call's name, then its arguments) and written to the log.
using System.Collections.Generic;
using UnityEngine;

namespace GameAnalyticsSDK.Wrapper
{
	public static class GA_Wrapper
	{
		public static List<object[]> Events = new List<object[]>();

		static void Keep(params object[] call)
		{
			Events.Add(call);
			Debug.Log("GA " + string.Join(" ", call));
		}

		public static void AddDesignEvent(string eventName) { Keep("AddDesignEvent", eventName); }
		public static void AddDesignEvent(string eventName, float value) { Keep("AddDesignEvent", eventName, value); }

		public static void AddProgressionEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03)
		{
			Keep("AddProgressionEvent", progressionStatus, progression01, progression02, progression03);
		}

		public static void AddProgressionEventWithScore(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, int score)
		{
			Keep("AddProgressionEventWithScore", progressionStatus, progression01, progression02, progression03, score);
		}

		public static void AddResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
		{
			Keep("AddResourceEvent", flowType, currency, amount, itemType, itemId);
		}
	}
}
