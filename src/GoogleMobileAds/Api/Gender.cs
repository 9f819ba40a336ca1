namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the user's gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so default(Gender) and unset fields are Unknown.
        /// </summary>
        Unknown,
        Male,
        Female,
    }
}
