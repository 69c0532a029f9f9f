namespace ChartboostSDK
{
	/// Defines the most common types of errors with opening a url <see cref="ChartboostSDK.CBClickError"/>.
	public enum CBClickError
	{
		/// <summary>
		/// Members have no explicit values, so their order sets the underlying integers.
		/// </summary>
		UriInvalid,      /**< Url is invalid. */
		UriUnrecognized, /**< Url could not be opened in Android's web browser or a play store. */
		AgeGateFailure,  /**< Age gate failed to validate. */
		Internal,        /**< Other internal error happened while handling the url.*/
	}
}
