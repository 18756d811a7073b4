// Stand-in for the analytics plug-in: LogScreen keeps the titles instead of sending them.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
  public static readonly List<string> Screens = new();
  public void LogScreen(string title) => Screens.Add(title);
}
