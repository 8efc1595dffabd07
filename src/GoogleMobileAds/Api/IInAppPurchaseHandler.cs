namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The interface for handling in-app purchases.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// This method is called when the IInAppPurchase object has been created and
        /// shows that the purchase has been initiated,
        /// is now finished, and needs to be consumed.
        /// </summary>
        /// <param name="result"> The object that contains information about the
        /// purchase that was made. </param>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Checks if the item is valid to purchase.
        /// </summary>
        /// <param name="sku"> The string containing the product ID to check. </param>
        /// <returns> Whether of not the in-app purchase is verified. </returns>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the public key used to verify in-app purchases
        /// for the Android platform.
        /// </summary>
        /// <value> The android public key. </value>
        string AndroidPublicKey { get; }
    }
}
