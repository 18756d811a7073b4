// The start: plays one game with Sound 0 and prints what the screens show.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
  /// <summary>
  /// For "Score" this reads ScoreText under ScoreIcon. The screen must be live, because
  /// GameObject.Find skips inactive objects, while FindChild also reaches hidden children.
  /// </summary>
  public static string Show(string screen, string icon) => Market.GetChild(screen, icon + "Icon").transform.FindChild(icon + "Text").GetComponent<Text>().text;

  public static GameObject Throw()
  {
    // Engine.Frame clears this flag after the frame, so the thrower sees one press and fires at
    // most once.
    Input.press = true;
    Engine.Frame(0.02f);
    // Instantiate appends its copy to Engine.Objects, so the newest object is the ball when one
    // was thrown in this frame.
    return Engine.Objects[^1];
  }

  // Play: frames until the GamePlay scene is in and started.
  public static Loading Load()
  {
    var loading = Market.GetChild("Canvas", "Loading").GetComponent<Loading>();
    loading.gameObject.SetActive(true);
    while (Application.loadedLevelName == "MainMenu") Engine.Frame(0.1f);
    // A loaded scene's Awake and Start wait for the next frame, and this frame runs them for
    // GamePlay.
    Engine.Frame(0.02f);
    return loading;
  }

  public static void Main()
  {
    Scenes.Register();
    PlayerPrefs.SetInt("Sound", 0);
    Engine.Load("MainMenu");
    Engine.Frame(0.02f);
    Console.WriteLine($"Main menu: high score {Show(GameScreen.MainMenu, "HighScore")}, volume {AudioListener.volume}; Play");
    var bar = Math.Min(Load().GetProgress(), 100);
    Console.WriteLine($"Bar at {bar} %, GamePlay in: music volume {Camera.main.transform.FindChild("BackgroundMusic").GetComponent<AudioSource>().volume}");
    var thrower = Camera.main.GetComponent<UltimateFracturingFPS>();
    for (int i = 0; thrower.balls > 0; i++)
    {
      // Even throws hit Target and odd ones hit BonusTarget, which gives balls back, so the loop
      // also spends those balls.
      var aim = i % 2 == 0 ? "Target" : "BonusTarget";
      Engine.Trigger(Throw(), GameObject.Find(aim).GetComponent<Collider>());
      Console.WriteLine($"Throw at {aim}: score {Show(GameScreen.Hud, "Score")}, balls {thrower.balls}");
    }
    while (!GameObject.Find(GameScreen.GameOver)) Engine.Frame(0.02f);
    Console.WriteLine($"Game over: score {Show(GameScreen.GameOver, "Score")}, high score {Show(GameScreen.GameOver, "HighScore")}");
    Console.WriteLine($"Logged {string.Join(", ", GoogleAnalyticsV3.Screens)}; interstitials {string.Join(", ", AdNetwork.Shown)}");
  }
}
