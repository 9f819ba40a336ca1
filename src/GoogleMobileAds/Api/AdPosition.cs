namespace GoogleMobileAds.Api
{
    // Represents the position of a banner ad.
    public enum AdPosition
    {
        /// <summary>
        /// Numbered implicitly from 0, so Top is 0 and BottomRight 5.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }
}
