using UnityEngine;
using UnityEngine.Advertisements;
using System;
using UnityEngine.UI;  // Required when using UI elements.
using UnityEngine.SceneManagement;

public class RewardedVideo_Admob : MonoBehaviour
{
    // Nhập vào nội dung Text Component
    public Text infoText;


    /// <summary>
    /// Static, so every instance shares it and it stays set after ResetScene reloads the scene;
    /// "Instance Created" shows only once per run.
    /// </summary>
    public static bool rewardBasedEventHandlersSet = false;

    public string rewardedVideoID;
    // Dùng hàm Start() để khởi chạy dựng đối tượng code ở phiá sau trả về thông báo ở phiá trước (Trong Frontend có các đối tượng InfoTextd để nhận tin)
    void Start()
    {
        if (!rewardBasedEventHandlersSet)
        {
            RewardedVideoAd ad = RewardedVideoAd.Instance;
            ad.OnAdLoaded += HandleOnAdLoaded;
            ad.OnAdOpening += HandleOnAdOpening;
            ad.OnAdStarted += handleOnAdStarted;
            ad.OnAdRewarded += HandleOnAdRewarded;
            ad.OnAdClosed += HandleOnAdClosed;
            ad.OnAdLeavingApplication += HandleOnAdLeavingApplication;
            rewardBasedEventHandlersSet = true;
                    // Trả về một câu thông báo
            infoText.text = "Instance Created";
        }
    }


    public void Reward_Video_Load()
    {
        // Thực thi hàm load Video dựa theo ID Ad
        loadRewardVideoAd();
    }

    public void Reward_Video_Show()
    {
        // Thực thi hàm show video quảng cáo
        showRewardVideoAd();
    }

    private void loadRewardVideoAd()
    {
        var adUnitId = "YOUR_AD_UNIT_ID";

        // RESULT console
        infoText.text = "Loading...";
        RewardedVideoAd.Instance.Load(adUnitId);
    }

    // Show Video
    private void showRewardVideoAd()
    {
        RewardedVideoAd.Instance.Show();
    }

    /// <summary>
    /// Has the EventHandler signature, so it can be attached to ad events; throws if infoText is
    /// unassigned.
    /// </summary>
    public void HandleOnAdRewarded(object sender, EventArgs args)
    {
        // RESULT console
        infoText.text = "Rewarded";

    }

    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
        // RESULT console
        infoText.text = "Loaded";
    }

    public void HandleOnAdOpening(object sender, EventArgs args)
    {

    }

    public void handleOnAdStarted(object sender, EventArgs args)
    {

    }

    public void HandleOnAdClosed(object sender, EventArgs args)
    {
        // RESULT console
        infoText.text = "Closed";
    }

    public void HandleOnAdLeavingApplication(object sender, EventArgs args)
    {

    }

    public void ResetScene()
    {
        // Build index 0 is the first scene in Build Settings; its objects are recreated, but
        // static fields keep their values.
        SceneManager.LoadScene(0);
    }
}
