namespace GoogleMobileAds.Api
{
    // The gender of the user, used for ad targeting.
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so it is the default of an unset Gender.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}
