/*
 * Keeps one ad object alive across scene loads. At startup it requests a bottom smart banner and
 * starts loading an interstitial, which other scripts show through the static ShowInterstitial.
 * Every show immediately starts loading the next interstitial. A show requested before an
 * interstitial is ready sets a flag, so the AdLoaded handler shows it when loading completes.
 * ShowInterstitial goes through the instance stored in Awake, so this object must have awoken
 * first.
 */
using UnityEngine;
using GoogleMobileAds.Api;
public class AdMobeController : MonoBehaviour {
    [SerializeField]
    private string idBaner;
    [SerializeField]
    private string idInterstitial;
    private BannerView bannerView;
    private InterstitialAd interstitial;
    private bool showIntafterLoad;
    private bool isInterstitialLoading;
    private static AdMobeController inst;
    // Use this for initialization
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        inst = this;
    }
	void Start () {
        RequestBanner();
        InitInterstitial();
	}

    void RequestBanner()
    {
        // Create a smart banner at the bottom of the screen.
        bannerView = new BannerView(idBaner, AdSize.SmartBanner, AdPosition.Bottom);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Register for ad events.
        this.bannerView.AdFailedToLoad += this.HandleAdFailedToLoad;
        // Load a banner ad.
        this.bannerView.LoadAd(request);
    }
    /////   INTERSTITIAL   /////
    void InitInterstitial()
    {
        this.interstitial = new InterstitialAd(idInterstitial);
        // Called when an ad request has successfully loaded.
        this.interstitial.AdLoaded += HandleInterstitialAdLoaded;
        LoadInterstitial();

    }
    void LoadInterstitial()
    {
        AdRequest request = new AdRequest.Builder()
        .Build();
        this.interstitial.LoadAd(request);
        isInterstitialLoading = true;
    }
    void InterstitialShow()
    {
        if (interstitial.IsLoaded())
        {
            this.interstitial.Show();
            LoadInterstitial();
        }
        else
        {
            LoadInterstitial();
            // HandleInterstitialAdLoaded sees this flag and retries the show once the reload
            // completes.
            showIntafterLoad = true;
        }
    }
    #region Banner callback handlers

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("Interstitial Failed to load: " + args.Message);
    }
    public void HandleInterstitialAdLoaded(object sender, System.EventArgs args)
    {
        isInterstitialLoading = false;
        if (showIntafterLoad)
        {
            InterstitialShow();
        }
        // Cleared here so a later load does not show an ad nobody asked for.
        showIntafterLoad = false;
    }
    #endregion

    public static void ShowInterstitial()
    {
        inst.InterstitialShow();
    }
}
