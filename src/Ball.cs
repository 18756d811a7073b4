/*
 * A thrown ball that scores once on entering a Fractured-tagged trigger: it adds 5 points,
 * disables that surface's box collider and updates the HUD score, granting reception extra balls
 * if the surface has Aquirable.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ball : MonoBehaviour
{
  bool added;

  public bool dropped;

  public int reception = 3;

  public float lifeTime = 3;

  void Update()
  {
    if (dropped)
    {
      Invoke("SelfDestroy", lifeTime);
    }
  }

  void OnTriggerEnter(Collider surface)
  {
    if (!dropped)
    {
      if (surface.transform.tag == "Fractured" && !added)
      {
        if (surface.GetComponent<Aquirable>())
          Camera.main.GetComponent<UltimateFracturingFPS>().AddBalls(reception);

        surface.gameObject.GetComponent<BoxCollider>().enabled = false;
        // added stops one ball from scoring again if it enters more Fractured triggers.
        added = true;
        Variable.Score += 5;
        Market.GetChild(GameScreen.Hud, "ScoreIcon").transform.FindChild("ScoreText").GetComponent<Text>().text = Variable.Score.ToString();
      }
    }
  }

  void SelfDestroy()
  {
    Destroy(gameObject);
  }
}
