// The engine's part: builds each scene's objects, as the editor would.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
  /// <summary>
  /// Must run before Engine.Load, which calls the scene's builder by name from Application.scenes.
  /// </summary>
  public static void Register()
  {
    Application.scenes["MainMenu"] = MainMenu;
    Application.scenes["GamePlay"] = GamePlay;
  }

  /// <summary>
  /// The GameObject constructor puts each object in Engine.Objects; a null parent makes a root
  /// object and a null tag leaves it untagged.
  /// </summary>
  static T Add<T>(string name, GameObject parent = null, string tag = null) where T : Component, new() => new GameObject(name, parent) { tag = tag }.AddComponent<T>();

  /// <summary>
  /// Needs a live Canvas; each icon becomes an &lt;icon&gt;Icon child holding an &lt;icon&gt;Text
  /// with a Text, which is the shape Program.Show reads.
  /// </summary>
  static GameObject Screen(string name, params string[] icons)
  {
    var screen = new GameObject(name, GameObject.Find("Canvas"));
    foreach (var icon in icons) Add<Text>(icon + "Text", new GameObject(icon + "Icon", screen));
    return screen;
  }

  static void MainMenu()
  {
    // Awake waits for the first Engine.Frame, so loadAdsOnStartup is already set when Market reads
    // it.
    Add<Market>("Market").loadAdsOnStartup = true;
    new GameObject("Canvas");
    var menu = Screen(GameScreen.MainMenu, "HighScore").AddComponent<global::MainMenu>();
    menu.SoundButton = Add<Image>("SoundButton", menu.gameObject).gameObject.AddComponent<Button>();
    menu.analytics = menu.gameObject.AddComponent<GoogleAnalyticsV3>();
    var loading = Screen("Loading").AddComponent<Loading>();
    loading.sceneName = "GamePlay";
    loading.loadingBar = loading.gameObject.AddComponent<Image>();
    loading.loadingText = loading.gameObject.AddComponent<Text>();
    // Hidden until Program.Load shows it; GetChild can still reach it because FindChild ignores
    // whether objects are active.
    loading.gameObject.SetActive(false);
  }

  static void GamePlay()
  {
    Add<Market>("Market").loadAdsOnStartup = true;
    var thrower = Add<Camera>("Main Camera", null, "MainCamera").gameObject.AddComponent<UltimateFracturingFPS>();
    Add<AudioSource>("BackgroundMusic", thrower.gameObject);
    thrower.balls = 3;
    thrower.ball = Add<Ball>("Ball").gameObject;
    // The ball is a template: while it stays inactive its scripts never run, and the copies
    // Instantiate makes come out active.
    thrower.ball.SetActive(false);
    new GameObject("Crosshair", new GameObject("Canvas"));
    var fade = Screen("GameOverText").AddComponent<FadeOut>();
    fade.GameOver = true;
    fade.gameObject.AddComponent<Text>();
    fade.gameObject.SetActive(false);
    var play = Screen(GameScreen.Hud, "Score").AddComponent<global::GamePlay>();
    play.ballText = play.gameObject.AddComponent<Text>();
    play.analytics = play.gameObject.AddComponent<GoogleAnalyticsV3>();
    // Starts hidden; Program waits for it to become live.
    Screen(GameScreen.GameOver, "Score", "HighScore").SetActive(false);
    Add<BoxCollider>("Target", null, "Fractured");
    Add<BoxCollider>("BonusTarget", null, "Fractured").gameObject.AddComponent<Aquirable>();
    var obstacle = Add<Behaviour>("Obstacle");
    obstacle.positions = new[] { new GameObject("PointA").transform, new GameObject("PointB").transform };
    // PointA stays at the origin; the test sees the obstacle at (3, 0, 0) after five one-second
    // frames.
    obstacle.positions[1].position = new Vector3(5, 0, 0);
    obstacle.useTranslation = obstacle.useRotation = obstacle.yRot = true;
  }
}
