/*
 * Sets up the main menu: it shows the high score, applies the saved sound choice to the sound
 * button sprite and the global volume, shows a banner and logs the screen. Reload refreshes the
 * high score text.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
  bool reload = true;

  public Button SoundButton;

  public GoogleAnalyticsV3 analytics;

  public void Reload()
  {
    reload = true;
    Market.GetChild(GameScreen.MainMenu, "HighScoreIcon").transform.FindChild("HighScoreText").GetComponent<Text>().text = Variable.GetHighestScore().ToString();
  }

  void Start()
  {
    Market.GetChild(GameScreen.MainMenu, "HighScoreIcon").transform.FindChild("HighScoreText").GetComponent<Text>().text = Variable.GetHighestScore().ToString();

    if (PlayerPrefs.HasKey("Sound"))
    {
      // Only stored values 0 and 1 are handled, and any other value leaves the button sprite and
      // volume unchanged.
      if (PlayerPrefs.GetInt("Sound") == 0)
      {
        SoundButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprite/SoundButtonOff");
        AudioListener.volume = 0;
      }
      else if (PlayerPrefs.GetInt("Sound") == 1)
      {
        SoundButton.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprite/SoundButtonOn");
        AudioListener.volume = 1;
      }
    }

    if (Market.Instance.loadAdsOnStartup)
    {
      Market.ShowBanner();
    }

    Market.CurrentScreen = GameScreen.MainMenu;

    analytics.LogScreen("MainMenu");
  }

  void Update()
  {
    // ShowInterstitial is called every frame for as long as the main menu is the current screen.
    if (Market.Instance.loadAdsOnStartup && Market.CurrentScreen == GameScreen.MainMenu)
    {
      Market.ShowInterstitial(Ad.MainMenu);
    }
  }
}
