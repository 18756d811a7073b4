/*
 * Runs the gameplay scene. On start it resets variables, applies the saved sound setting to the
 * background music and sets up ads and analytics. While play runs it shows the ball count each
 * frame and shows the game-over text when balls run out. Once finished it switches to the
 * game-over screen, saves the score and fills in the score and high score.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour
{
  public Text ballText;

  public GoogleAnalyticsV3 analytics;

  void Awake()
  {
    // Done in Awake so the cycle count is zero before the scene's Start methods run.
    TileGeneration.cycle = 0;
  }

  void Start()
  {
    Variable.Reset();

    if (PlayerPrefs.HasKey("Sound"))
    {
      // The stored int is used directly as volume, so 0 mutes the music and 1 plays it at full
      // volume.
      Camera.main.transform.FindChild("BackgroundMusic").GetComponent<AudioSource>().volume = PlayerPrefs.GetInt("Sound");
    }

    AudioListener.volume = 1;

    Market.GamePlay();

    if (Market.Instance.loadAdsOnStartup)
    {
      Market.HideBanners();
      Market.LoadInterstitial(Ad.GamePlay);
    }

    analytics.LogScreen("GamePlay");
  }

  void Update()
  {
    if (Market.Started)
    {
      ballText.text = Camera.main.GetComponent<UltimateFracturingFPS>().balls.ToString();

      if (Camera.main.GetComponent<UltimateFracturingFPS>().balls <= 0 && !Market.GetChild("Canvas", "GameOverText").activeSelf)
      {
        Market.GetChild("Canvas", "GameOverText").SetActive(true);
      }
    }

    if (Market.Finished)
    {
      Market.SetActive("Canvas", null, "Canvas", null, GameScreen.GameOver);
      Market.Menu();
      Variable.SaveScore();
      Market.GetChild(GameScreen.GameOver, "ScoreIcon").transform.FindChild("ScoreText").GetComponent<Text>().text = Variable.Score.ToString();
      Market.GetChild(GameScreen.GameOver, "HighScoreIcon").transform.FindChild("HighScoreText").GetComponent<Text>().text = Variable.GetHighestScore().ToString();
      
      if (Market.Instance.loadAdsOnStartup)
      {
        Market.ShowInterstitial(Ad.GamePlay);
      }
    }
  }
}
