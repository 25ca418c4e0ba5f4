using GoogleMobileAds.Api;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Persistent ad helper reached through Instance, which builds an "ADManager" object the first time
/// it is read.
/// </summary>
public class UnityAdsHelper : MonoBehaviour
{
    private static UnityAdsHelper instance;

    public static UnityAdsHelper Instance {
        get {
            // Created on demand; Start then keeps this object alive across scene loads.
            if (instance == null) {
                UnityAdsHelper.instance = new GameObject("ADManager").AddComponent<UnityAdsHelper>();
            }
            return UnityAdsHelper.instance;
        }
    }

    // Unity 광고 아이디 할당
    // Android
    private const string unity_android_game_id = "YOUR_UNITY_ANDROID_GAME_ID";

    // IOS
    private const string unity_ios_game_id = "YOUR_UNITY_IOS_GAME_ID";

    private const string unity_NoReward_video_id = "video";
    private const string unity_Rewarded_video_id = "rewardedVideo";

    // Google 광고 아이디 할당
    private const string googleADMom_ID = "YOUR_ADMOB_APP_ID";
    private const string googleAD_RandomBox = "YOUR_ADMOB_RANDOMBOX_AD_UNIT_ID";
    private const string googleAD_RandomBox60 = "YOUR_ADMOB_RANDOMBOX60_AD_UNIT_ID";

    // RandomBox
    private RewardedAd boxRewardAD;

    private RewardedAd boxTimeRewardAD;

    private RewardBasedVideoAd rewardAD;
    // The reward handler of the old path's last request, taken off the singleton by the next one.
    private EventHandler<Reward> oldRewardHandler;

    // Interstitial 광고는 기본 광고
    private InterstitialAd interstitialAD;

    /// <summary>
    /// Set while a show coroutine waits for an ad to load, so a second request is ignored. Cleared
    /// as soon as Show is called, or when the ad fails to load.
    /// </summary>
    private bool showRewardAD = false;

    void Start()
    {
        // Sets this to not be destroyed when reloading scene
        DontDestroyOnLoad(gameObject);

        Init_UnityAD();

        Init_GoogleAD();
    }

    private void Init_UnityAD()
    {
        Advertisement.Initialize(Application.platform == RuntimePlatform.IPhonePlayer ? unity_ios_game_id : unity_android_game_id);
    }

    /// <summary>
    /// Does nothing when the rewarded placement is not ready; a view is counted only when Show is
    /// actually called.
    /// </summary>
    public void Progress_ShowRewardedAd(ShowOptions options)
    {
        if (Advertisement.IsReady(unity_Rewarded_video_id)) {
            Advertisement.Show(unity_Rewarded_video_id, options);

            // statistics
            ItemDB.Get_CharacterDB().Add_StatisticsValue(E_STATISTICS_KEY.KEY_SHOW_AD, 1);
        }
    }

    public void Progress_ShowNoneRewardAd()
    {
    }

    /// <summary>
    /// Google 광고---------------------------------------------
    /// </summary>

    private void Init_GoogleAD()
    {
        // Google 광고를 초기화하고 ID를 할당한다.
        MobileAds.Initialize(googleADMom_ID);

        // 광고 없는 보상 광고
        Init_GoogleNoneRewardAD();
    }

    // 광고없는 보상 광고
    private void Init_GoogleNoneRewardAD()
    {
        string interStitialID = "ca-app-pub-3940256099942544/1033173712";
        this.interstitialAD = new InterstitialAd(interStitialID);
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        this.interstitialAD.LoadAd(request);

        this.interstitialAD.OnAdLoaded += this.InterstitialAD_OnAdLoaded;
    }

    /// <summary>
    /// Builds a new pair of box ads and starts loading them. It must run before either box show, or
    /// the ad fields are still null.
    /// </summary>
    public void Init_NewGoogleRewardAD()
    {
        boxRewardAD = CreateAndLoadRewardedAd(googleAD_RandomBox);
        boxTimeRewardAD = CreateAndLoadRewardedAd(googleAD_RandomBox60);
    }

    public RewardedAd CreateAndLoadRewardedAd(string adUnitId)
    {
        RewardedAd rewardAd = new RewardedAd(adUnitId);
        rewardAd.OnAdFailedToLoad += (sender, args) => showRewardAD = false;

        AdRequest request = new AdRequest.Builder().Build();
        rewardAd.LoadAd(request);

        return rewardAd;
    }

    /// <summary>
    /// Ignored while another show is pending. An ad that is not loaded (its load failed) is made
    /// anew, so each ad gets the handler of one request.
    /// </summary>
    public void Progress_ShowBoxRewardAD(EventHandler<Reward> reward)
    {
        if (showRewardAD) {
            return;
        }

        showRewardAD = true;
        if (!boxRewardAD.IsLoaded()) {
            boxRewardAD = CreateAndLoadRewardedAd(googleAD_RandomBox);
        }
        boxRewardAD.OnUserEarnedReward += reward;

        StartCoroutine(ShowGoogleAD(boxRewardAD));
    }

    public void Progress_ShowBoxTimeAD(EventHandler<Reward> reward)
    {
        if (showRewardAD) {
            return;
        }

        showRewardAD = true;
        if (!boxTimeRewardAD.IsLoaded()) {
            boxTimeRewardAD = CreateAndLoadRewardedAd(googleAD_RandomBox60);
        }
        boxTimeRewardAD.OnUserEarnedReward += reward;

        StartCoroutine(ShowGoogleAD(boxTimeRewardAD));
    }

    /// <summary>
    /// Polls once per frame until the ad reports it is loaded, then shows it. There is no time
    /// limit on the wait; a failed load ends it.
    /// </summary>
    IEnumerator ShowGoogleAD(RewardedAd rewardedAd)
    {
        while (showRewardAD) {
            yield return null;
            if (rewardedAd.IsLoaded()) {
                // Mutes all game audio while the ad plays.
                AudioListener.volume = 0;
                rewardedAd.Show();
                // Cleared right after Show, so the next request is accepted before this ad closes.
                showRewardAD = false;

                // Counted as a view when Show is called, whether or not the reward is earned.
                ItemDB.Get_CharacterDB().Add_StatisticsValue(E_STATISTICS_KEY.KEY_SHOW_AD, 1);

                // 보상 준 후 다시 할당
                Init_NewGoogleRewardAD();

                break;
            }
        }
    }

    /// <summary>
    /// Old 광고
    /// </summary>

    private void Init_GoogleRewardAD()
    {
        // 구글 광고 시작
        MobileAds.Initialize(googleADMom_ID);

        Debug.Log("광고 할당 시작");

        // 광고 리퀘스트
        AdRequest request = new AdRequest.Builder().Build();

        Debug.Log("광고 인스 턴스 할당");
        // 광고를 이벤트로 할당 받기
        this.rewardAD = RewardBasedVideoAd.Instance;
        this.rewardAD.OnAdFailedToLoad -= RewardAD_OnAdFailedToLoad;
        this.rewardAD.OnAdFailedToLoad += RewardAD_OnAdFailedToLoad;


        // 광고가 로드 완료되었을 때 처리 해준다.
        Debug.Log("광고 불러오기");
        this.rewardAD.LoadAd(request, googleAD_RandomBox);

        Debug.Log("광고 초기화 완료");
    }

    /// <summary>
    /// Older RewardBasedVideoAd path. Each request loads the ad through Init_GoogleRewardAD; the
    /// singleton holds the latest request's handler alone.
    /// </summary>
    public void Progress_ShowGoogleRewardAD(EventHandler<Reward> reward)
    {
        if (showRewardAD) {
            return;
        }

        showRewardAD = true;
        Init_GoogleRewardAD();

        // 구글 광고 이벤트 함수
        Debug.Log("광고 보상 할당");
        this.rewardAD.OnAdRewarded -= oldRewardHandler;
        oldRewardHandler = reward;
        this.rewardAD.OnAdRewarded += reward;


        // 광고 보이기 시작
        Debug.Log("광고 보이기 시작");
        // 광고가 로드가 완료되면?
        StartCoroutine(ShowGoogleAD());
    }

    /// <summary>
    /// Same polling as the RewardedAd version, but no new ad is loaded afterwards.
    /// </summary>
    IEnumerator ShowGoogleAD()
    {
        while (showRewardAD) {
            yield return null;
    
            Debug.Log("광고 로드 완료");
            if (rewardAD.IsLoaded()) {
                Debug.Log("광고 시작");
                rewardAD.Show();
                showRewardAD = false;
                Debug.Log("광고 종료");

                // 데이터 셋팅
                ItemDB.Get_CharacterDB().Add_StatisticsValue(E_STATISTICS_KEY.KEY_SHOW_AD, 1);

                break;
            }
        }
    }

    public void Progress_ShowGoogleNoRewardAD()
    {
    }

    private void RewardAD_OnAdFailedToLoad(object sender, AdErrorEventArgs e)
    {
        showRewardAD = false;
    }

    private void InterstitialAD_OnAdClosed(object sender, EventArgs e)
    {
        Debug.Log("None Reward Close");
    }

    private void InterstitialAD_OnAdLoaded(object sender, EventArgs e)
    {
        Debug.Log("None Reward AD Load");
    }
}
