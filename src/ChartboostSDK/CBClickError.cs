namespace ChartboostSDK {

	/// <summary>
	/// Result type in case a click is retrieved. On error, <code>uriString</code> is always set to <code>null</code>.
	/// </summary>
	public enum CBClickError :int {
		/// <summary>
		/// Values are explicit, so reordering members does not change their numbers.
		/// </summary>
		UriInvalid = 0,
		UriUnrecognized = 1,
		AgeGateFailure = 2,
		Internal = 3,
	};
}
