/*
 * Component exposing a serialized, editable list of twelve default leader names for other
 * components to read.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class leaderNames : MonoBehaviour
{
    public List<string> leaderName = new List<string>()
    {
      {"Alexander"},
      {"John"},
      {"Charles"},
      {"Elizabeth"},
      {"Louis"},
      {"Mary"},
      {"Robert"},
      {"Cleopatra"},
      {"Boudicca"},
      {"Atilla"},
      {"Maria"},
      {"Augustus"},
    };
}
