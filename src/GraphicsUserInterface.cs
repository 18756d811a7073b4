/*
 * Empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class GraphicsUserInterface : MonoBehaviour
{
  void Start()
  {
    
  }

  void Update()
  {
    
  }
}
