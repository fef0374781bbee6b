using GameAnalyticsSDK.Wrapper;

namespace GameAnalyticsSDK.Events
{
	/// <summary>
	/// Every overload funnels into CreateEvent, filling unused tiers with null and a missing score
	/// with null.
	/// </summary>
	public static class GA_Progression
	{
		#region Without progression values
		/// <summary>
		/// Creates a new progression event.
		/// </summary>
		/// <remarks>
		/// Valid characters for Event ID's are A-Z, a-z, 0-9 and the symbols "-", "_", ":"
		/// </remarks>
		/// <param name="progressionStatus">The progression status</param>
		/// <param name="progression01">The progression01 of the event</param>
		public static void NewEvent(GAProgressionStatus progressionStatus, string progression01) {
			// Tiers 02 and 03 go out as null.
			CreateEvent(progressionStatus, progression01, null, null, null);
		}

		/// <summary>
		/// Creates a new progression event.
		/// </summary>
		/// <remarks>
		/// Valid characters for Event ID's are A-Z, a-z, 0-9 and the symbols "-", "_", ":"
		/// </remarks>
		/// <param name="progressionStatus">The progression status</param>
		/// <param name="progression01">The progression01 of the event</param>
		/// <param name="progression02">The progression02 of the event</param>
		public static void NewEvent(GAProgressionStatus progressionStatus, string progression01, string progression02) {
			CreateEvent(progressionStatus, progression01, progression02, null, null);
		}

		/// <summary>
		/// Creates a new progression event.
		/// </summary>
		/// <remarks>
		/// Valid characters for Event ID's are A-Z, a-z, 0-9 and the symbols "-", "_", ":"
		/// </remarks>
		/// <param name="progressionStatus">The progression status</param>
		/// <param name="progression01">The progression01 of the event</param>
		/// <param name="progression02">The progression02 of the event</param>
		/// <param name="progression03">The progression03 of the event</param>
		public static void NewEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03) {
			// Tiers are positional: an unused tier is null here, never an empty string.
			CreateEvent(progressionStatus, progression01, progression02, progression03, null);
		}
		#endregion

		#region With progression value
		/// <summary>
		/// Creates a new progression event with score.
		/// </summary>
		/// <remarks>
		/// Valid characters for Event ID's are A-Z, a-z, 0-9 and the symbols "-", "_", ":"
		/// </remarks>
		/// <param name="progressionStatus">The progression status</param>
		/// <param name="progression01">The progression01 of the event</param>
		/// <param name="score">The score of the event. Used for aggregations</param>
		public static void NewEvent(GAProgressionStatus progressionStatus, string progression01, int score) {
			// Tiers 02 and 03 are null here, yet the score still travels with the event.
			CreateEvent(progressionStatus, progression01, null, null, score);
		}

		/// <summary>
		/// Creates a new progression event with score.
		/// </summary>
		/// <remarks>
		/// Valid characters for Event ID's are A-Z, a-z, 0-9 and the symbols "-", "_", ":"
		/// </remarks>
		/// <param name="progressionStatus">The progression status</param>
		/// <param name="progression01">The progression01 of the event</param>
		/// <param name="progression02">The progression02 of the event</param>
		/// <param name="score">The score of the event. Used for aggregations</param>
		public static void NewEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, int score) {
			CreateEvent(progressionStatus, progression01, progression02, null, score);
		}

		/// <summary>
		/// Creates a new progression event with score.
		/// </summary>
		/// <remarks>
		/// Valid characters for Event ID's are A-Z, a-z, 0-9 and the symbols "-", "_", ":"
		/// </remarks>
		/// <param name="progressionStatus">The progression status</param>
		/// <param name="progression01">The progression01 of the event</param>
		/// <param name="progression02">The progression02 of the event</param>
		/// <param name="progression03">The progression03 of the event</param>
		/// <param name="score">The score of the event. Used for aggregations</param>
		public static void NewEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, int score) {
			CreateEvent(progressionStatus, progression01, progression02, progression03, score);
		}
		#endregion

		/// <summary>
		/// Internal method for retrieving and calling the correct GA_Wrapper method.
		/// </summary>
		static void CreateEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03, int? score) {
			// HasValue, not the number, picks the with-score wrapper, so a score of 0 is still
			// reported as a score.
			if(score.HasValue) {
				GA_Wrapper.AddProgressionEventWithScore(progressionStatus, progression01, progression02, progression03, score.Value);
			}
			else {
				// Without a score, the wrapper gets the same three tiers, nulls included.
				GA_Wrapper.AddProgressionEvent(progressionStatus, progression01, progression02, progression03);
			}
		}
	}
}
