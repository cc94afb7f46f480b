// Stand-in for the ad services (Unity Ads and Heyzap): it shows no ad, says on the console which one
// would show, and counts each kind.
using System;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();
    public int UnityAds;
    public int HeyzapAds;

    public void ShowUnityadd()
    {
        UnityAds++;
        Console.WriteLine("Ad: a Unity ad would show");
    }

    public void ShowHeyzapp()
    {
        HeyzapAds++;
        Console.WriteLine("Ad: a Heyzap ad would show");
    }
}
