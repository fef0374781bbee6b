// Stand-in for the GameAnalytics SDK entry point: it hands each event to the SDK's event files in
// src/GameAnalyticsSDK/Events, which pass it on to GA_Wrapper.
using GameAnalyticsSDK.Events;
using UnityEngine;

namespace GameAnalyticsSDK
{
	public static class GameAnalytics
	{
		public static void Initialize() { Debug.Log("GameAnalytics.Initialize"); }

		public static void NewDesignEvent(string eventName) { GA_Design.NewEvent(eventName); }

		public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, int score)
		{
			GA_Progression.NewEvent(progressionStatus, progression01, progression02, progression03, score);
		}

		public static void NewResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
		{
			GA_Resource.NewEvent(flowType, currency, amount, itemType, itemId);
		}
	}
}
