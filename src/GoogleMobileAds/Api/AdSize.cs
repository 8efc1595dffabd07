namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A banner's size; this app uses SmartBanner, the screen's full width.
    /// </summary>
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }
}
