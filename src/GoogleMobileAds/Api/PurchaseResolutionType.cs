/*
 * Outcomes passed to ICustomInAppPurchase.RecordResolution to report how a purchase ended.
 */
namespace GoogleMobileAds.Api
{
    public enum PurchaseResolutionType
    {
        Failure,
        Success,
        Cancelled,
        InvalidProduct,
    }
}
