using UnityEngine;

/// <summary>
/// Marks a target that gives extra balls.
/// </summary>
public class Aquirable : MonoBehaviour
{
}
