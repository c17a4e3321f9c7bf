using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Asks the ad network for banners, native ads, interstitials and the rewarded video; it is made in
/// the first scene and kept across scene loads.
/// </summary>
public class AdsManager : MonoBehaviour
{

    public static AdsManager Instance { get { return instance; } }

    private static AdsManager instance;


    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);

    }

    public void ShowBannerAtBottom()
    {
        Advertisement.Show("banner bottom");
    }

    public void ShowBannerAtTopleft()
    {
        Advertisement.Show("banner topleft");
    }

    public void HideBanner()
    {
        Advertisement.Hide("banner");
    }

    public void nativeaddLarge()
    {
        Advertisement.Show("native large");
    }

    public void Nativealargedestroy()
    {
        Advertisement.Hide("native large");
    }

    public void ShowInterstitial()
    {
        Advertisement.Show("interstitial");
    }

    public void LevelFailed()
    {
        ShowInterstitial();
    }

    public void LevelPaused()
    {
        ShowInterstitial();
    }

    public void LevelComplete()
    {
        ShowInterstitial();
    }

    public void LevelQuit()
    {
        ShowInterstitial();
    }

    /// <summary>
    /// With a video ready it is shown and the player is rewarded with a restart; without one the
    /// play scene's no-video panel opens.
    /// </summary>
    public void Rewardedvideo()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo");
            Gamemanagermain.Instance.onlevelfailrewarded();
        }
        else
        {
            Gamemanagermain.Instance.novideoppanelaviable.SetActive(true);
        }
    }
}
