// Stand-in for Unity's UI: only the members the scripts call; nothing is drawn.
namespace UnityEngine.UI
{
  public class Text : Component { public string text = ""; public Color color; }
  public class Image : Component { public Sprite sprite; public Color color; public float fillAmount; }
  public class RawImage : Component { public Color color; }
  public class Button : Component { }
}
