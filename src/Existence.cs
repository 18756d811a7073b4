/*
 * Holds only a public exists flag for other scripts to set or read.
 */
using UnityEngine;

public class Existence : MonoBehaviour
{
  public bool exists;
}
