namespace GoogleMobileAds.Api
{
    /// <summary>
    /// This interface is passed when a custom ad purchase completes.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product id corresponding to an item.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Finishes the purchase.
        /// </summary>
        void FinishPurchase();
    }
}
