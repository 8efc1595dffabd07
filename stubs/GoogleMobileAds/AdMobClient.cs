// Stand-in for the AdMob SDK's platform client, an ad service: a load completes a frame later, or
// fails for an empty ad unit id; a show is printed. No in-app purchase.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    internal class AdMobClient : MonoBehaviour, IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        private IAdListener listener;
        private string adUnitId;
        private AdPosition? position;
        private bool loaded;

        public static AdMobClient Create(IAdListener listener)
        {
            AdMobClient client = new GameObject().AddComponent<AdMobClient>();
            client.listener = listener;
            return client;
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void CreateInterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

        /// <summary>
        /// The request is ignored here and the load completes on the next frame, unlike the AdMob
        /// SDK, which sends the request to its ad server and completes later.
        /// </summary>
        public void LoadAd(AdRequest request) => Invoke("LoadCompleted", 0);

        void LoadCompleted()
        {
            if (string.IsNullOrEmpty(adUnitId))
            {
                listener.FireAdFailedToLoad("Invalid ad unit id");
                return;
            }
            loaded = true;
            if (position != null) ShowBannerView();
            listener.FireAdLoaded();
        }

        public bool IsLoaded() => loaded;

        public void ShowBannerView() => print("Banner " + adUnitId + " shown at " + position);

        public void ShowInterstitial()
        {
            if (loaded) print("Interstitial " + adUnitId + " shown");
            loaded = false;
        }

        public void HideBannerView() { }

        public void DestroyBannerView() => Destroy(gameObject);

        public void DestroyInterstitial() => Destroy(gameObject);

        public void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey) =>
            throw new NotSupportedException();
    }
}
