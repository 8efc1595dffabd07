namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The interface for looking up in-app purchase information and
    /// consuming an in-app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// This function is called to consume an in-app purchase.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// Gets the product identifier that was purchased.
        /// </summary>
        /// <value> A string containing the product id. </value>
        string ProductId { get; }
    }
}
