using GameAnalyticsSDK.Wrapper;

namespace GameAnalyticsSDK.Events
{
	/// <summary>
	/// Thin wrappers that route design events to GA_Wrapper.
	/// </summary>
	public static class GA_Design
	{
		/// <summary>
		/// Creates a new design event.
		/// </summary>
		/// <remarks>
		/// Valid characters for Event ID's are A-Z, a-z, 0-9 and the symbols "-", "_", ":"
		/// </remarks>
		/// <param name="eventName">The eventID for the event. Should be a string built from euro format</param>
		public static void NewEvent(string eventName) {
			// A null value selects the wrapper overload without a value.
			CreateNewEvent(eventName, null);
		}

		/// <summary>
		/// Creates a new design event with value. 
		/// </summary>
		/// <remarks>
		/// Valid characters for Event ID's are A-Z, a-z, 0-9 and the symbols "-", "_", ":"
		/// </remarks>
		/// <param name="eventName">The eventID for the event. Should be a string built from euro format</param>
		/// <param name="eventValue">The value for the event. Used for aggregations</param>
		public static void NewEvent(string eventName, float eventValue) {
			CreateNewEvent(eventName, eventValue);
		}

		/// <summary>
		/// Internal method for retrieving and calling the correct GA_Wrapper method.
		/// </summary>
		static void CreateNewEvent(string eventName, float? eventValue) {
			// HasValue, not the number, picks the overload, so a value of 0 is still sent.
			if(eventValue.HasValue) {
				GA_Wrapper.AddDesignEvent(eventName, eventValue.Value);
			}
			else {
				GA_Wrapper.AddDesignEvent(eventName);
			}
		}
	}
}
