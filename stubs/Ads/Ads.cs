// Stand-in for the ad services. There is no ad network here: MyAdvertisement shows nothing, and a
// reward video is loaded only when a test's own call loads it; Show then plays it and pays its
// reward through OnAdRewarded.
using System;

public static class MyAdvertisement
{
    public static void ShowBanner() { }
    public static void HideBanner() { }
    public static void ShowFullNormal() { }
}

public class RewardBasedVideoAd
{
    bool loaded;
    public event EventHandler OnAdRewarded;

    public void Load() { loaded = true; }
    public bool IsLoaded() { return loaded; }
    public void Show()
    {
        if (!loaded) return;
        loaded = false;
        OnAdRewarded?.Invoke(this, EventArgs.Empty);
    }
}
