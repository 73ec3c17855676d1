// Stand-in for the vendor's ad plug-in (ADManager, PluginManagerAD): a reward video is ready unless the
// host or a test says not, and plays at once; the other calls give the plain values of a stand-in.
using System;

public class PluginManagerAD
{
    public static PluginManagerAD Instance { get; } = new PluginManagerAD();

    public event Action OnAdVideoRewardEvent;
    public event Action OnAdIntersitialRewardEvent;

    internal void OnAdVideoReward() { if (OnAdVideoRewardEvent != null) OnAdVideoRewardEvent(); }
    internal void OnAdIntersitialReward() { if (OnAdIntersitialRewardEvent != null) OnAdIntersitialRewardEvent(); }
}

public class ADManager
{
    public static readonly ADManager instance = new ADManager();

    public bool rewardAdReady = true;
    public bool bannerShown;

    public bool HasRewardAd(string placement) { return rewardAdReady; }

    public void showRewardAd(string placement)
    {
        if (HasRewardAd(placement)) PluginManagerAD.Instance.OnAdVideoReward();
    }

    public void showInterstital(string placement)
    {
        PluginManagerAD.Instance.OnAdIntersitialReward();
    }

    public bool IncludeAd() { return true; }
    public bool AdRemoved() { return false; }
    public bool ShowAdTip() { return false; }
    public int GetNoAdAmount() { return 0; }
    public void Showbanner() { bannerShown = true; }
    public void Hidebanner() { bannerShown = false; }
    public void ShowNativeIconAD() { }
}
