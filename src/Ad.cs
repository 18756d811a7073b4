/// <summary>
/// Places where an interstitial ad is shown.
/// </summary>
public enum Ad
{
  MainMenu,
  GamePlay
}
