/*
 * Keeps kingdom names and border colors as two parallel serialized lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class kingdomManager : MonoBehaviour
{
    public List<string> kingdoms;
    public List<Color> borders;
}
