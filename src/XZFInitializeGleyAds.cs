/*
 * Starts the Gley mobile ads system when the scene starts. It also holds an ad network's script
 * together with its mediation and per-platform settings.
 */
using GleyMobileAds;
using System.Collections.Generic;
using UnityEngine;

public class InitializeGleyAds : MonoBehaviour
{
    void Start()
    {
        Advertisements.Instance.Initialize();
    }
} 


public class Advertiser
{
    public ICustomAds advertiserScript;
    public SupportedAdvertisers advertiser;
    public MediationSettings mediationSettings;
    public List<PlatformSettings> platformSettings;

    public Advertiser(ICustomAds advertiserScript, MediationSettings mediationSettings, List<PlatformSettings> platformSettings)
    {
        this.advertiserScript = advertiserScript;
        this.mediationSettings = mediationSettings;
        this.platformSettings = platformSettings;
        // The advertiser kind is taken from the mediation settings rather than passed in
        // separately.
        this.advertiser = mediationSettings.advertiser;
    }
} 
