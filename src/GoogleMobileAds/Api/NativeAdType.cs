namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native ad types that can be requested when constructing an <see cref="AdLoader" />.
    /// </summary>
    public enum NativeAdType
    {
        /// Custom native template ads should be requested.
        CustomTemplate
    }
}
