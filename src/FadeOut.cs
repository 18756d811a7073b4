/*
 * Fades the first of a sprite, raw image, image or text found on this object from opaque to
 * transparent by lowering alpha each frame, and can also drift it upward. When alpha runs out the
 * object deactivates itself and, as its flags choose, restores the crosshair, triggers game over
 * or destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeOut : MonoBehaviour
{
  private float alpha = 255;

  private Color color;

  private SpriteRenderer spriteRenderer;

  private RawImage rawImage;

  private Image image;

  private Text text;

  public bool SelfDestroy;

  public float duration = 3;

  public bool HideAim = true;

  public bool ShowAimOnExit;

  public bool GameOver;

  public string GameOverStatus = string.Empty;

  public bool WaveCompleted;

  public bool GoUp;

  public float Speed = 3.0f;

  public void Reset()
  {
    alpha = 255;
  }

  void Start()
  {
    spriteRenderer = GetComponent<SpriteRenderer>();
    rawImage = GetComponent<RawImage>();
    image = GetComponent<Image>();
    text = GetComponent<Text>();
  }

  void Update()
  {
    if (gameObject.activeSelf)
    {
      // Forces normal time scale while the fade runs, so GoUp movement, which scales with
      // Time.deltaTime, is not frozen by a paused game.
      Time.timeScale = 1.0f;

      if (HideAim)
      {
        Market.GetChild("Canvas", "Crosshair").SetActive(false);
      }

      // alpha is on a 0–255 scale and drops by duration once per frame, not per second, so with
      // duration 3 the fade lasts 85 frames.
      alpha -= duration;

      if (spriteRenderer)
      {
        color = spriteRenderer.color;
        spriteRenderer.color = new Color(color.r, color.g, color.b, alpha / 255);
      }
      else if (rawImage)
      {
        color = rawImage.color;
        rawImage.color = new Color(color.r, color.g, color.b, alpha / 255);
      }
      else if (image)
      {
        color = image.color;
        image.color = new Color(color.r, color.g, color.b, alpha / 255);
      }
      else if (text)
      {
        color = text.color;
        text.color = new Color(color.r, color.g, color.b, alpha / 255);
      }

      if (GoUp)
      {
        transform.Translate(0, Speed * Time.deltaTime, 0);
      }

      if (alpha <= 0)
      {
        // alpha is reset before deactivating so a full fade runs again if the object is
        // reactivated.
        alpha = 255;
        gameObject.SetActive(false);

        if (HideAim)
        {
          Market.GetChild("Canvas", "Crosshair").SetActive(ShowAimOnExit);
        }

        if (GameOver)
        {
          Market.GameOver();
        }

        if (SelfDestroy)
        {
          Destroy(gameObject);
        }
      }
    }
  }
}
