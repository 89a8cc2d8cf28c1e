namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the possible options for the gender of the subject of the ad
    /// request.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// This is the default. Setting NetworkExtras also results in this value
        /// being set.
        /// </summary>
        Unknown,

        /// <summary>
        /// The subject of the request is male.
        /// </summary>
        Male,

        /// <summary>
        /// The subject of the request is female.
        /// </summary>
        Female,
    }
}
