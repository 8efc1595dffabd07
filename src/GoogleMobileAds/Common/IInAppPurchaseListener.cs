using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Event listener for calls that come from the native in app purchase class.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        /// <summary>
        /// Passes on a finished purchase; the result's FinishPurchase consumes it.
        /// </summary>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        bool FireIsValidPurchase(string sku);
    }
}
