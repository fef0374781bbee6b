/*
 * Forwards game events to the GameAnalytics SDK through static helpers. Design events are sent as
 * colon-joined IDs. Progression events report a level start, completion or failure. Resource
 * events record currency gained (Source) or spent (Sink).
 */
using UnityEngine;
using GameAnalyticsSDK;

public static class Analytics {


	public static void LogScreen(string ScreenName){
		GameAnalytics.NewDesignEvent("LogScreen:"+ScreenName);
	}

	public static void LogEvent(string EventType,string EventName,int Value){
		// The parts are joined with colons, so LogEvent("Ads", "Shown", 2) sends the ID
		// "Ads:Shown:2".
		GameAnalytics.NewDesignEvent(EventType+":"+EventName+":"+Value.ToString());
	}

	public static void GamePlayStart(int currentLevel){
		// The level number is passed twice: as the third progression string and as the event
		// score.
		GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start,"GamePlay","level",currentLevel.ToString(),currentLevel);
	}
	public static void GamePlayComplete(int currentLevel){
		GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete,"GamePlay","level",currentLevel.ToString(),currentLevel);

	}
	public static void GamePlayFail(int currentLevel){
		GameAnalytics.NewProgressionEvent(GAProgressionStatus.Fail,"GamePlay","level",currentLevel.ToString(),currentLevel);
	}

	// Resource Economy event
	public static void AddVirtualCurrency(string currencyType, float amountToAdd, string sourceType) {
		
		// The item ID is passed as an empty string, so sourceType is the only detail sent with
		// this event.
		GameAnalytics.NewResourceEvent(GAResourceFlowType.Source, currencyType, amountToAdd, sourceType, string.Empty);
	}



	public static void RemoveVirtualCurrency(string currencyType, float amountToRemove, string itemCategory, string itemName){
		GameAnalytics.NewResourceEvent(GAResourceFlowType.Sink, currencyType, amountToRemove, itemCategory, itemName);
	}
}
