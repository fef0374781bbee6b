using GameAnalyticsSDK.Wrapper;

namespace GameAnalyticsSDK.Events
{
	public static class GA_Resource
	{
		/// <summary>
		/// Creates a new resource event.
		/// </summary>
		/// <remarks>
		/// Valid characters for Event ID's are A-Z, a-z, 0-9 and the symbols "-", "_", ":"
		/// </remarks>
		/// <param name="flowType">The flow type for the transaction.</param>
		/// <param name="currency">The currency type involved in the transaction.</param>
		/// <param name="amount">The amount of the currency being sent or received.</param>
		/// <param name="itemType">The type, i.e. category of the item being purchased.</param>
		/// <param name="itemId">The identification of the item. - Cannot be empty!</param>
		public static void NewEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId) {
			// There are no checks here. Every argument reaches the wrapper unchanged, so callers
			// must keep the non-empty itemId rule.
			GA_Wrapper.AddResourceEvent(flowType, currency, amount, itemType, itemId);
		}
	}
}
