/*
 * Shows an interstitial ad when one is available and more than interval seconds of game time have
 * passed since the last one.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 插屏广告展示脚本
/// </summary>
public class XZFShowInterstitial : MonoBehaviour
{
    public static XZFShowInterstitial Instance;
    //两个插屏广告的展示间隔
    public float interval = 45f;
    /// <summary>
    /// This is static and starts at -120, so with the default 45 the first call can show an ad at
    /// once.
    /// </summary>
    private static float lastShowInterstitialAds = -120f;
    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        Advertisements.Instance.Initialize();
    }

    public void ShowAds()
    {
        if (Time.time - lastShowInterstitialAds > interval && Advertisements.Instance.IsInterstitialAvailable())
        {
            Advertisements.Instance.ShowInterstitial(null);
            lastShowInterstitialAds = Time.time;
        }
    }
}
