namespace GoogleMobileAds.Api
{
    // The position of a banner ad on the screen.
    public enum AdPosition
    {
        /// <summary>
        /// Explicit values fix each member's number regardless of member order.
        /// </summary>
        Top = 0,
        Bottom = 1,
    }
}
