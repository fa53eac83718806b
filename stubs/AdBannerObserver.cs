// Stand-in for the ad banner service: it records each call in order and shows no ad.
using System.Collections.Generic;

public static class AdBannerObserver
{
    /// <summary>Every call made, in order.</summary>
    public static readonly List<string> calls = new List<string>();

    public static void Initialize(float refreshSeconds) { calls.Add("Initialize " + refreshSeconds); }
    public static void ShowPromo() { calls.Add("ShowPromo"); }
}
