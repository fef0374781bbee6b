using GameAnalyticsSDK;

public static class AGameUtils {

	public static void initAnalytics(){
		GameAnalytics.Initialize();
	}

	public static void LogAnalyticEvent(string name){
		GameAnalytics.NewDesignEvent(name);
	}
}
