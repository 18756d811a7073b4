// Stand-in for the ad network: nothing is fetched or shown; it keeps what it would show.
using System.Collections.Generic;

public static class AdNetwork
{
  public static bool BannerShown;
  static readonly HashSet<Ad> loaded = new();
  public static readonly List<Ad> Shown = new();
  public static void ShowBanner() => BannerShown = true;
  public static void HideBanner() => BannerShown = false;
  public static void LoadInterstitial(Ad place) => loaded.Add(place);
  public static void ShowInterstitial(Ad place) { if (loaded.Remove(place)) Shown.Add(place); }
}
