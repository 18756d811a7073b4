/// <summary>
/// Names of the screens under the canvas.
/// </summary>
public static class GameScreen
{
  public const string MainMenu = "MainMenu";

  public const string Hud = "Hud";

  public const string GameOver = "GameOver";
}
