/*
 * Contract that a platform wrapper implements for one custom native template ad: it gives the ad's
 * template id, text, image bytes and asset names, and reports clicks and impressions.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// Defines the interface which must be implemented by the platform specific NativeCustomTemplateAd
    /// object.
    /// <code>CustomNativeTemplateAd</code> should delegate each of these methods to the platform
    /// specific counterpart.
    public interface ICustomNativeTemplateClient
    {
        /// Returns the id associated with this native template.
        string GetTemplateId();

        /// Returns a byte array which represents a custom object. Callers are expected to know how to
        /// read this.
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// The names returned here are the asset names that PerformClick takes.
        /// </summary>
        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
