/*
 * Picks AdMob banner and interstitial unit IDs for the current platform in Awake, sets up Unity
 * Ads and keeps an interstitial loading from Start on. Each ShowBanner call builds a new banner,
 * and every interstitial that is shown or found not ready leads to a new request. Rewarded videos
 * go through ShowAdsRewarded, which stores an ID that HandleShowResult reads when the video
 * finishes, to choose between reloading gameplay and crediting gems. A separate method opens a
 * Facebook share page for a given link.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class TheAdsAndIAPManager : MonoBehaviour {

    public static TheAdsAndIAPManager Instance;

    //ADS
    public const string ID_REAL_COMBAT_ADS_BANNER = "YOUR_ADMOB_REAL_COMBAT_BANNER_ID";
    public const string ID_REAL_COMBAT_ADS_INTERSTITIAL = "YOUR_ADMOB_REAL_COMBAT_INTERSTITIAL_ID";

    public const string ID_REAL_COMBAT_2_ADS_BANNER = "YOUR_ADMOB_REAL_COMBAT_2_BANNER_ID";
    public const string ID_REAL_COMBAT_2_ADS_INTERSTITIAL = "YOUR_ADMOB_REAL_COMBAT_2_INTERSTITIAL_ID";

    public const string ID_TOY_WAR_ADS_BANNER = "YOUR_ADMOB_TOY_WAR_BANNER_ID";
    public const string ID_TOY_WAR_ADS_INTERSTITIAL = "YOUR_ADMOB_TOY_WAR_INTERSTITIAL_ID";

    //IOS
    public const string IOS_ID_REAL_COMBAT_ADS_BANNER = "YOUR_ADMOB_IOS_REAL_COMBAT_BANNER_ID";
    public const string IOS_ID_REAL_COMBAT_ADS_INTERSTITIAL = "YOUR_ADMOB_IOS_REAL_COMBAT_INTERSTITIAL_ID";

    private string m_strAdsIdBanner, m_strAdsIdInterstitial;
    private BannerView m_adsBannerView;
    private InterstitialAd m_adsInterstitial;

    void Awake() {
        Instance = this;
        // If the platform matches none of these branches, both IDs stay null.
        if (PlatformManager.Instance.m_ePlatform == PlatformManager.PLATFORM_MANAGER.ANDROID_RealCombat) {
            Debug.Log("Note: Ads đang chạy cho game TD: REAL COMBAT");
            m_strAdsIdBanner = ID_REAL_COMBAT_ADS_BANNER;
            m_strAdsIdInterstitial = ID_REAL_COMBAT_ADS_INTERSTITIAL;
        } else if (PlatformManager.Instance.m_ePlatform == PlatformManager.PLATFORM_MANAGER.ANDROID_RealCombat2) {
            Debug.Log("Note: Ads đang chạy cho game TD: REAL COMBAT 2");
            m_strAdsIdBanner = ID_REAL_COMBAT_2_ADS_BANNER;
            m_strAdsIdInterstitial = ID_REAL_COMBAT_2_ADS_INTERSTITIAL;
        } else if (PlatformManager.Instance.m_ePlatform == PlatformManager.PLATFORM_MANAGER.ANDROID_ToyWar) {
            Debug.Log("Note: Ads đang chạy cho game TD: TOY WAR");
            m_strAdsIdBanner = ID_TOY_WAR_ADS_BANNER;
            m_strAdsIdInterstitial = ID_TOY_WAR_ADS_INTERSTITIAL;
        }
        //IOS
        else if (PlatformManager.Instance.m_ePlatform == PlatformManager.PLATFORM_MANAGER.IOS_RealCombat) {
            Debug.Log("Note: Ads đang chạy IOS");
            m_strAdsIdBanner = IOS_ID_REAL_COMBAT_ADS_BANNER;
            m_strAdsIdInterstitial = IOS_ID_REAL_COMBAT_ADS_INTERSTITIAL;
        }

        UnityAds_Init();
    }

    void Start() {
        RequestInterstitial();
    }

    void RequestBanner() {
        if (m_adsBannerView != null) m_adsBannerView.Destroy();
        // Create a 320x50 banner at the bottom of the screen.
        m_adsBannerView = new BannerView(m_strAdsIdBanner, AdSize.Banner, AdPosition.Bottom);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        m_adsBannerView.LoadAd(request);
    }

    public void ShowBanner() {
        // A new BannerView replaces the last one, which is destroyed first.
        RequestBanner();
        m_adsBannerView.Show();
        Debug.Log("SHOWING BANNER");
    }

    public void HideBanner() {
        // m_adsBannerView is only created through ShowBanner, so HideBanner needs a ShowBanner
        // call first.
        m_adsBannerView.Hide();
        Debug.Log("HINDING BANNER");
    }

    void RequestInterstitial() {
        if (m_adsInterstitial != null) m_adsInterstitial.Destroy();
        // Create an interstitial.
        m_adsInterstitial = new InterstitialAd(m_strAdsIdInterstitial);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        m_adsInterstitial.LoadAd(request);
    }

    public void ShowInterstitial() {
        // If the ad has not loaded yet, nothing is shown and a new request is made, so a later
        // call may find one ready.
        if (m_adsInterstitial.IsLoaded()) {
            m_adsInterstitial.Show();
            // A new interstitial is requested right after showing one, so one is loading for the
            // next call.
            RequestInterstitial();
            Debug.Log("SHOWING INTERSTITIAL");
        } else {
            RequestInterstitial();
        }
    }

    //Init
    void UnityAds_Init() {
        // The second argument turns on test mode for Unity Ads.
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", true);
    }

    void ShowRewardedAd() {
        // Nothing plays if the rewardedVideo placement isn't ready, so no callback fires and no
        // reward is given.
        if (Advertisement.IsReady("rewardedVideo")) {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        Debug.Log("show Rewarded Ads");
    }

    public void ShowAdsUnity() {
        if (Advertisement.IsReady()) {
            // This plays the default placement with no result callback, so it never grants a
            // reward.
            Advertisement.Show();
        }
    }

    void HandleShowResult(ShowResult result) {
        switch (result) {
            case ShowResult.Finished:
                {
                    Debug.Log("The ad was successfully shown.");
                    //Nhận phần thưởng ở đây
                    if (m_strIdAds == TheConstDefine.GIFT_LIFE) {
                        if (Screen_Lose.Instance) {
                            // The lose screen reloads gameplay after one second, and only when its
                            // Instance exists.
                            StartCoroutine(Screen_Lose.Instance.ReloadGameplay_WatchAds(1f));
                        }
                    } else if (m_strIdAds == "giftcoin") {
                        //Nhận Coins
                        TheAudio.Instance_So.Sound_Coin(1f);
                        // This reward is added to the gem balance, saved and shown in the top bar.
                        TheCoinAndGem.Instance.GEM_USER += ThePriceConfig.FREE_COIN_WHEN_COMPLETE_VIDEO_ADS;
                        TheCoinAndGem.Instance.SaveGemUser(TheCoinAndGem.Instance.GEM_USER);
                        TheBarTop.Instance.ShowGem();
                        TheBarTop.Instance.TurnOnAnimationText(ThePriceConfig.FREE_COIN_WHEN_COMPLETE_VIDEO_ADS, true);
                        Screen_IAP.Instance.m_txtSeccess.gameObject.SetActive(false);
                        // Turning the text off and back on makes it enable again even if it was
                        // already showing.
                        Screen_IAP.Instance.m_txtSeccess.gameObject.SetActive(true);
                    }
                    break;
                }
            // Skipped and failed videos grant nothing.
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    private string m_strIdAds = string.Empty;

    public void ShowAdsRewarded(string pIdAds) {
        // The ID must be stored before the video plays, because HandleShowResult reads it once the
        // video ends.
        m_strIdAds = pIdAds;
        ShowRewardedAd();
    }

    public void Function_ShareFacebook(string _link) {
        // The link is escaped so it can go into the share URL as a query parameter, and the URL is
        // then opened with the system handler.
        Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + System.Uri.EscapeDataString(_link));
    }
}
