/*
 * Moves an object along the positions waypoints, spins it about the chosen axes, or both, and only
 * while Market.Started is true.
 */
using UnityEngine;

public class Behaviour : MonoBehaviour
{
  public Transform[] positions;

  public int positionIndex;

  public float transSpeed = 1.0f;

  public bool useTranslation;

  public bool useRotation;

  public bool loop = true;

  public float rotSpeed = 1.0f;

  public bool xRot;

  public bool yRot;

  public bool zRot;

  void Start()
  {
    // The object starts toward the waypoint after the configured index, so an index of 0 heads
    // first for positions[1].
    positionIndex++;
  }

  void Update()
  {
    if (Market.Started)
    {
      if (useTranslation)
      {
        transform.position = Vector3.MoveTowards(transform.position, positions[positionIndex].position, transSpeed * Time.deltaTime);

        float dist = Vector3.Distance(transform.position, positions[positionIndex].position);
        
        // A waypoint counts as reached within one unit, and then the target moves to the next one.
        if (dist <= 1)
        {
          positionIndex++;

          if (positionIndex > positions.Length - 1)
          {
            // Past the last waypoint, loop wraps back to 0; otherwise the index stays on the last
            // waypoint and the object holds there.
            positionIndex = loop ? 0 : positions.Length - 1;
          }
        }
      }

      if (useRotation)
      {
        transform.Rotate(xRot ? Time.deltaTime * rotSpeed : 0, yRot ? Time.deltaTime * rotSpeed : 0, zRot ? Time.deltaTime * rotSpeed : 0);
      }
    }
  }
}
