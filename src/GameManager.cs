/*
 * Static holder for the save that loadData reads, so it survives a scene load.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameSaveData loadedGameData;
}
