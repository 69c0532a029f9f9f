namespace ChartboostSDK
{
	/// Defines the most common types of statusbar behaviors <see cref="ChartboostSDK.CBStatusBarBehavior"/>.
	public enum CBStatusBarBehavior   
	{
		/// <summary>
		/// Ignore is 0, so a default-initialized field of this type means Ignore.
		/// </summary>
		Ignore,             /**< Chartboost will ignore the status bar and show the UI underneath the statusbar */
		RespectButtons,		/**< Chartboost will always hide the software navigation buttons that might be showing */
		Respect             /**< Chartboost will completely respect the status bar and hide it showing the UI in full screen */
	}
}
