using UnityEngine;

/// <summary>
/// The score of the game, and the high score kept in PlayerPrefs.
/// </summary>
public static class Variable
{
  public static int Score;

  public static void Reset()
  {
    Score = 0;
  }

  public static void SaveScore()
  {
    if (Score > GetHighestScore())
    {
      PlayerPrefs.SetInt("HighScore", Score);
    }
  }

  public static int GetHighestScore()
  {
    return PlayerPrefs.GetInt("HighScore");
  }
}
