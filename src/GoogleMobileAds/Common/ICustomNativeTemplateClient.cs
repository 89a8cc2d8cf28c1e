using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Interface that CustomNativeTemplateAd Client needs to implement.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the template ID.
        /// </summary>
        string GetTemplateId();

        /// <summary>
        /// Gets the image asset keyed by assetName.
        /// </summary>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Gets the available asset names.
        /// </summary>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Gets the text.
        /// </summary>
        string GetText(string key);

        /// <summary>
        /// Performs the click.
        /// </summary>
        void PerformClick(string assetName);

        /// <summary>
        /// Records the impression.
        /// </summary>
        void RecordImpression();
    }
}
