// Stand-in for the Gley Mobile Ads plug-in: a shown interstitial is printed.
using UnityEngine.Events;

public class Advertisements
{
    public static readonly Advertisements Instance = new Advertisements();
    private bool initialized;

    public void Initialize() => initialized = true;

    public bool IsInterstitialAvailable() => initialized;

    /// <summary>
    /// The close callback runs at once here, with no ad and no wait, unlike the plug-in, which
    /// calls it when the shown ad is closed.
    /// </summary>
    public void ShowInterstitial(UnityAction interstitialClosed)
    {
        System.Console.WriteLine("interstitial shown");
        interstitialClosed?.Invoke();
    }
}

namespace GleyMobileAds
{
    public interface ICustomAds { }

    public enum SupportedAdvertisers { None, Custom }

    public class MediationSettings
    {
        public SupportedAdvertisers advertiser;
    }

    public class PlatformSettings { }
}
