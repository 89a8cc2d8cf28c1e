namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The ad types used while building a AdLoader object.
    /// </summary>
    public enum  NativeAdType
    {
        /// <summary>
        /// Custom Native Template Ad
        /// </summary>
        CustomTemplate,
    }
}
