// Stand-in for the web-games ad SDK that TimerADS calls. No ad can be shown here: each break says
// so, ends at once and calls its completed callback.
using System;

public enum CrazyAdType
{
    midgame,
    rewarded
}

public class CrazyAds
{
    public static CrazyAds Instance { get; } = new CrazyAds();

    public void beginAdBreakRewarded(Action completedCallback, Action errorCallback)
    {
        beginAdBreak(completedCallback, errorCallback, CrazyAdType.rewarded);
    }

    public void beginAdBreak(Action completedCallback, Action errorCallback, CrazyAdType adType)
    {
        Console.WriteLine("CrazyAds: " + adType + " break, no ad shown here");
        completedCallback?.Invoke();
    }
}
