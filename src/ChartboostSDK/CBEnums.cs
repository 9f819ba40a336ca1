namespace ChartboostSDK {
	/// <summary>
	/// Specifies behavior of the Chartboost plugin during app launch.
	/// </summary>
	/// <remarks>
	/// The default is <code>CBStatusBarBehavior.RespectButtons</code>
	/// </remarks>
	/// <seealso cref="Chartboost.RequestStatusBarVisibilityBehavior" />
	public enum CBStatusBarBehavior :int {
					/// <summary>
		/// Does not adjust the status bar visibility in any way. The Unity behavior is preserved.
		/// </summary>
		Ignore = 0,

		/// <summary>
		/// Values are explicit, so reordering members keeps Ignore 0, RespectButtons 1 and Respect
		/// 2.
		/// </summary>
		RespectButtons = 1,
		Respect = 2
	};

	/// <summary>
	/// Specifies type of challenges which can be reported. 
	/// </summary>
	/// <seealso cref="Chartboost.CacheBanner(CBLevelType)" />
	public enum CBLevelType :int {
		/// <summary>
		/// Indicates that the banner advertises highest level reached
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,
		/// <summary>
		/// Indicates that the banner advertises current area
		/// </summary>
		CURRENT_AREA,
		/// <summary>
		/// Indicates that the banner advertises current character level
		/// </summary>
		CHARACTER_LEVEL,
		/// <summary>
		/// Indicates that the banner advertises other challenges reached in a sequential way
		/// </summary>
		OTHER_SEQUENTIAL,
		/// <summary>
		/// Indicates that the banner advertises other challenges which are not sequential
		/// </summary>
		OTHER_NONSEQUENTIAL
	};
}
