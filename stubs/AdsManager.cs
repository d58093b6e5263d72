// Stand-in for the game's ad networks (banners, interstitials, native ads), which are not rebuilt
// here: each call prints its own name through Debug.Log and shows nothing.
using System.Runtime.CompilerServices;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    private static AdsManager instance;

    public static AdsManager Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        instance = this;
    }

    public void ShowSmartBannerAtBottom() { Log(); }
    public void ShowBannerAtBottom() { Log(); }
    public void ShowBannerAtTop() { Log(); }
    public void HideBanner() { Log(); }
    public void ShowInterstitial() { Log(); }
    public void ShowStartappSplash() { Log(); }
    public void ShowAppLovinStartapp() { Log(); }
    public void ShowUnityAdmobApplovinStartapp() { Log(); }
    public void ShowUnityHeyzappAdmobApplovinStartapp() { Log(); }
    public void ShowHeyzappAdmobUnityApplovinStartapp() { Log(); }
    public void ShownativeaddsmallTopLeft() { Log(); }
    public void ShownativeaddLargeTopRight() { Log(); }
    public void ShownativeaddsmallBottomRight() { Log(); }
    public void DestroyNativeSmallTopLeft() { Log(); }
    public void DestroyNativeLargeTopRight() { Log(); }
    public void DestroyNativeSmallBottomRight() { Log(); }

    void Log([CallerMemberName] string call = "")
    {
        Debug.Log("AdsManager." + call);
    }
}
