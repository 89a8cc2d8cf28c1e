namespace GoogleMobileAds.iOS
{
    /// <summary>
    /// Define AdLoader build options using this structure.
    /// </summary>
    public struct NativeAdTypes
    {
        /// <summary>
        /// These flags mark which native ad types the AdLoader requests.
        /// </summary>
        public bool customTemplateAd;
        public bool appInstallAd;
        public bool contentAd;
    }
}
