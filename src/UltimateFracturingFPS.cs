using UnityEngine;

/// <summary>
/// Throws a ball from the camera on a click while the game runs and balls are left.
/// </summary>
public class UltimateFracturingFPS : MonoBehaviour
{
  public int balls;

  public GameObject ball;

  public void AddBalls(int count)
  {
    balls += count;
  }

  void Update()
  {
    if (Market.Started && balls > 0 && Input.GetMouseButtonDown(0))
    {
      balls--;
      Instantiate(ball).transform.position = transform.position;
    }
  }
}
