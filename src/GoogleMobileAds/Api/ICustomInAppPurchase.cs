namespace GoogleMobileAds.Api
{
    /// <summary>
    /// This interface is passed when an in-app purchase custom ad action is
    /// triggered.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product ID corresponding to the in-app-purchase ad.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Records the resolution of the purchase action.
        /// </summary>
        /// <param name="resolution">The PurchaseResolutionType of the
        /// purchase action.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
