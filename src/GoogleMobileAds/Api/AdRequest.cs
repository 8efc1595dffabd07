namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An ad request, made by its Builder; this app sends it with no targeting.
    /// </summary>
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }
}
