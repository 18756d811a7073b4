using UnityEngine;

/// <summary>
/// Holds the game's state and screens, and hands ads on to the ad network.
/// </summary>
public class Market : MonoBehaviour
{
  public static Market Instance;

  public static bool Started;

  public static bool Finished;

  public static string CurrentScreen;

  public bool loadAdsOnStartup;

  void Awake()
  {
    Instance = this;

    if (loadAdsOnStartup)
    {
      LoadInterstitial(Ad.MainMenu);
    }
  }

  /// <summary>
  /// The child, even inactive, of the active object named parent.
  /// </summary>
  public static GameObject GetChild(string parent, string child)
  {
    return GameObject.Find(parent).transform.FindChild(child).gameObject;
  }

  /// <summary>
  /// A null child stands for the current screen, then for screen.
  /// </summary>
  public static void SetActive(string hideParent, string hideChild, string showParent, string showChild, string screen)
  {
    GetChild(hideParent, hideChild ?? CurrentScreen).SetActive(false);
    GetChild(showParent, showChild ?? screen).SetActive(true);
    CurrentScreen = screen;
  }

  public static void GamePlay()
  {
    Started = true;
    Finished = false;
    Time.timeScale = 1;
    CurrentScreen = GameScreen.Hud;
  }

  public static void GameOver()
  {
    Started = false;
    Finished = true;
  }

  public static void Menu()
  {
    Finished = false;
    Time.timeScale = 0;
  }

  public static void ShowBanner()
  {
    AdNetwork.ShowBanner();
  }

  public static void HideBanners()
  {
    AdNetwork.HideBanner();
  }

  public static void LoadInterstitial(Ad place)
  {
    AdNetwork.LoadInterstitial(place);
  }

  public static void ShowInterstitial(Ad place)
  {
    AdNetwork.ShowInterstitial(place);
  }
}
