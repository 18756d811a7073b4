/*
 * Drives both scenes through the stub engine as xUnit facts. Play registers the scenes, clears the
 * recorded interstitials and screen titles, loads a scene and runs one frame; each test then
 * advances frames and asserts on UI text, static state and what the stubs recorded. PlayerPrefs
 * and static fields persist between tests, so several tests set them before loading.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Program;

// One class, as the engine's state is static.
public class GameTests
{
  static void Play(string scene)
  {
    Scenes.Register();
    AdNetwork.Shown.Clear();
    GoogleAnalyticsV3.Screens.Clear();
    Engine.Load(scene);
    // Zero seconds runs Awake and Start without moving Time.time.
    Engine.Frame(0);
  }

  static void Frames(int count, float seconds = 0.02f)
  {
    for (int i = 0; i < count; i++) Engine.Frame(seconds);
  }

  static Collider Target(string name) => GameObject.Find(name).GetComponent<Collider>();

  static string Sound() => GameObject.Find("SoundButton").GetComponent<Image>().sprite.name;

  [Fact]
  public void MainMenuShowsHighScoreSoundAndAds()
  {
    PlayerPrefs.SetInt("HighScore", 40);
    PlayerPrefs.SetInt("Sound", 0);
    Play("MainMenu");
    Frames(2);
    // Frames(2) lets the menu start up; Market's Awake loaded the MainMenu interstitial, and
    // AdNetwork records a show only for a place that was loaded.
    Assert.Equal(("40", "Sprite/SoundButtonOff", 0f, true), (Show(GameScreen.MainMenu, "HighScore"), Sound(), AudioListener.volume, AdNetwork.BannerShown));
    Assert.Equal(new[] { Ad.MainMenu }, AdNetwork.Shown);
    Assert.Equal(new[] { "MainMenu" }, GoogleAnalyticsV3.Screens);
    PlayerPrefs.SetInt("HighScore", 70);
    GameObject.Find(GameScreen.MainMenu).GetComponent<MainMenu>().Reload();
    Assert.Equal("70", Show(GameScreen.MainMenu, "HighScore"));
    PlayerPrefs.SetInt("Sound", 1);
    Play("MainMenu");
    Assert.Equal(("Sprite/SoundButtonOn", 1f), (Sound(), AudioListener.volume));
  }

  [Fact]
  public void LoadingSwitchesSceneWithTheBarFull()
  {
    Play("MainMenu");
    Assert.True(Load().GetProgress() >= 100);
  }

  [Fact]
  public void GameStartResetsAndStarts()
  {
    // Nonzero values show that starting GamePlay resets both.
    Variable.Score = TileGeneration.cycle = 4;
    PlayerPrefs.SetInt("Sound", 0);
    // The banner is shown beforehand, so the false below proves that the game start hid it.
    AdNetwork.ShowBanner();
    Play("GamePlay");
    var music = Camera.main.transform.FindChild("BackgroundMusic").GetComponent<AudioSource>();
    Assert.Equal((0, 0, 0f, true, false), (Variable.Score, TileGeneration.cycle, music.volume, Market.Started, AdNetwork.BannerShown));
    Assert.Equal(new[] { "GamePlay" }, GoogleAnalyticsV3.Screens);
  }

  [Fact]
  public void ThrownBallsScoreOnceAndGiveBalls()
  {
    Play("GamePlay");
    var thrower = Camera.main.GetComponent<UltimateFracturingFPS>();
    var ball = Throw();
    Engine.Trigger(ball, Target("Target"));
    Engine.Trigger(ball, Target("BonusTarget"));
    // One ball hit both targets but scored once: score 5, balls 3 − 1 = 2.
    Assert.Equal(("5", false, 2), (Show(GameScreen.Hud, "Score"), Target("Target").enabled, thrower.balls));
    Engine.Trigger(Throw(), Target("BonusTarget"));
    // A second ball on BonusTarget gives 5 + 5 = 10 points and 2 − 1 + 3 = 4 balls.
    Assert.Equal((10, 1 + 3), (Variable.Score, thrower.balls));
    ball = Throw();
    ball.GetComponent<Ball>().dropped = true;
    Target("Target").enabled = true;
    Engine.Trigger(ball, Target("Target"));
    // The dropped ball scores nothing and is still present 2.98 s after its throw; by 3.02 s it is
    // gone.
    Frames(149);
    Assert.Equal((10, true), (Variable.Score, Engine.Objects.Contains(ball)));
    Frames(2);
    Assert.DoesNotContain(ball, Engine.Objects);
    thrower.balls = 0;
    Throw();
    // GameOver clears Started, so the throw below fires nothing and both added balls remain.
    Market.GameOver();
    thrower.balls += 2;
    Throw();
    Assert.Equal(2, thrower.balls);
  }

  [Fact]
  public void GameOverShowsScoreAndKeepsTheHigherOne()
  {
    foreach (var (score, best) in new[] { (15, "20"), (25, "25") })
    {
      PlayerPrefs.SetInt("HighScore", 20);
      Play("GamePlay");
      Variable.Score = score;
      Camera.main.GetComponent<UltimateFracturingFPS>().balls = 0;
      // With no balls left, after 85 frames (1.7 s) the game-over text shows but the GameOver
      // screen is not yet live; one more frame swaps them.
      Frames(85);
      var text = Market.GetChild("Canvas", "GameOverText");
      Assert.True(text.activeSelf && !GameObject.Find(GameScreen.GameOver));
      Engine.Frame(0.02f);
      // The high score becomes the larger of 20 and the score: 15 keeps "20", while 25 stores
      // "25".
      Assert.Equal((false, score + "", best, 0f), (text.activeSelf, Show(GameScreen.GameOver, "Score"), Show(GameScreen.GameOver, "HighScore"), Time.timeScale));
      Assert.Equal(new[] { Ad.GamePlay }, AdNetwork.Shown);
    }
  }

  [Fact]
  public void ObstacleMovesWrapsAndSpinsWhileStarted()
  {
    Play("GamePlay");
    var obstacle = GameObject.Find("Obstacle").GetComponent<Behaviour>();
    Frames(5, 1);
    Assert.Equal(new(3, 0, 0), obstacle.transform.position);
    obstacle.loop = false;
    Frames(9, 1);
    Market.GameOver();
    obstacle.positionIndex = 0;
    Engine.Frame(1);
    Assert.Equal(new(5, 0, 0), obstacle.transform.position);
    // Index 0 points at PointA, yet the obstacle ends at PointB, and the 14-degree spin matches
    // the fourteen one-second frames before GameOver.
    Assert.Equal(new(0, 14, 0), obstacle.transform.eulerAngles);
  }

  [Fact]
  public void FadeOutFadesHidesAndRestores()
  {
    Play("GamePlay");
    var fade = new GameObject("Fade", GameObject.Find("Canvas")).AddComponent<FadeOut>();
    var image = fade.gameObject.AddComponent<Image>();
    var text = fade.gameObject.AddComponent<Text>();
    fade.ShowAimOnExit = fade.GoUp = true;
    var crosshair = Market.GetChild("Canvas", "Crosshair");
    Engine.Frame(0.5f);
    Assert.Equal((252 / 255f, 0f, false, 1.5f), (image.color.a, text.color.a, crosshair.activeSelf, fade.transform.position.Y));
    Frames(84);
    Assert.Equal((false, true), (fade.gameObject.activeSelf, crosshair.activeSelf));
    // Shown again with SelfDestroy set, the same fade ends by removing its object instead of
    // hiding it.
    fade.SelfDestroy = true;
    fade.gameObject.SetActive(true);
    Engine.Frame(0.02f);
    Assert.Equal(252 / 255f, image.color.a);
    Frames(84);
    Assert.DoesNotContain(fade.gameObject, Engine.Objects);
  }
}
