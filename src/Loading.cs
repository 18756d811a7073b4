/*
 * Shows a loading screen that loads sceneName asynchronously while holding back activation, as a
 * displayed percentage climbs by random amounts. Once that percentage reaches 100, a delayed
 * coroutine lets the loaded scene activate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
  public string sceneName;

  private AsyncOperation async;

  private bool loadStarted;

  private float time;

  private float percentage;

  public Text loadingText;

  public Image loadingBar;

  void Update()
  {
    if (gameObject.activeSelf)
    {
      if (Time.timeScale != 1)
      {
        Time.timeScale = 1;
      }

      loadingBar.fillAmount = percentage / 100;

      if (loadingText)
      {
        loadingText.text = ((int)percentage).ToString() + " %";
      }

      if (!loadStarted)
      {
        StartCoroutine(BeginLoading(sceneName));
        loadStarted = true;
      }

      if (loadStarted)
      {
        // The percentage is simulated rather than read from async, and it gains 5–30 points per
        // second, so reaching 100 takes roughly 3 to 20 seconds.
        if (percentage < 100) percentage += (Random.Range(5f, 30f) * Time.deltaTime);
        else percentage = 100;

        StartCoroutine(EndLoading());
      }
    }
  }

  IEnumerator BeginLoading(string levelName)
  {
    async = Application.LoadLevelAsync(levelName);
    async.allowSceneActivation = false;
    yield return async;
  }

  IEnumerator EndLoading()
  {
    yield return new WaitForSeconds(0.1f);
    yield return new WaitForSeconds(0.3f);
    // Activation waits until loading has begun and the displayed percentage has reached 100.
    if (async != null && percentage >= 100)
      async.allowSceneActivation = true;
  }

  public float GetProgress()
  {
    return percentage;
  }
}
