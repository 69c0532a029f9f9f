namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Used to specify the position of the banner.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top is 0 and therefore the default position.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }

    /// <summary>
    /// Defines possible gender values for targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, the default when nothing else is set.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
