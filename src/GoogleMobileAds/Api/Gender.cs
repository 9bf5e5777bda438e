/*
 * Gender values for the mobile ads API; Unknown is 0, so an unset field of this type reads as
 * Unknown.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        /// <summary>
        /// Unknown gender.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Male gender.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Female gender.
        /// </summary>
        Female = 2
    }
}
