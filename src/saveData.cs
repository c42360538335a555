/*
 * Defines the JSON save format and writes the current game into it. SaveGame copies turn state
 * from card and brush. It flattens tilemapManager's tile dictionary into a list of TileSaveData
 * with positions, and copies the kingdom, leader and origin lists entry by entry. The result is
 * written under Application.persistentDataPath. Saves use the same directory and .json filter as
 * loadData, so a new save shows up in both lists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Tilemaps;
using System.IO;
using UnityEngine.SceneManagement;

/// <summary>
/// Flat copy of one TileData plus its cell position. It is needed because JsonUtility does not
/// serialize the dictionary the tiles are kept in.
/// </summary>
[System.Serializable]
public class TileSaveData
{
    public Vector3Int position;
    public int kingdomIndex;
    public int originIndex;
    public Color tileColor;
    public Color originColor;
    public int leaderIndex;
    public int traitIndex;
    public int terrainTraitIndex;
    public int terrainIndex;
}
/// <summary>
/// One entry per kingdom index, so the list order is the index.
/// </summary>
[System.Serializable]
public class KingdomSaveData
{
    public string kingdomName;
    public Color kingdomColor;
}
[System.Serializable]
public class OriginSaveData
{
    public string originName;
    public Color originColor;
}
/// <summary>
/// A leader name stored with its two trait strings at the same index.
/// </summary>
[System.Serializable]
public class LeaderSaveData
{
    public string leaderName;
    public string trait;
    public string terrain;
}
[System.Serializable]
public class GameSaveData
{
    /// <summary>
    /// Turn and brush state copied from drawCard and mouseBrush at save time.
    /// </summary>
    public bool nextTurn;
    public bool hasUnited;
    public int splitNation;
    public bool isCreated;
    public int cardNum;
    public int selectedNation;
    public int selectedOrigin;        
    public int pickedLeader;
    public float colorPower; 
    public int turns;
    /// <summary>
    /// Name of the scene the game was saved from, which loadData opens.
    /// </summary>
    public string map;

    /// <summary>
    /// Lists start empty, are filled in SaveGame and are written as JSON arrays.
    /// </summary>
    public List<TileSaveData> tiles = new List<TileSaveData>();
    public List<KingdomSaveData> kingdoms = new List<KingdomSaveData>();
    public List<OriginSaveData> origins = new List<OriginSaveData>();
    public List<LeaderSaveData> leaders = new List<LeaderSaveData>();
}
public class saveData : MonoBehaviour
{
    public TilemapManager tilemapManager;
    private string saveFilePath;
    private string fileName;
    public InputField saveName;
    public Transform savePanel;
    public GameObject saveText;
    private string fileExtension = ".json";
    private string saveDirectory;

    public drawCard card;
    public mouseBrush brush;

    private void Awake()
    {
        // The directory has to be set before the first listing, because GetSaveFiles reads it.
        saveDirectory = Application.persistentDataPath;
        DisplaySaveFiles();
    }
    /// <summary>
    /// Rebuilds the list from disk as plain labels, unlike loadData's clickable buttons.
    /// </summary>
    public void DisplaySaveFiles()
    {
        ClearSaveFileList();
        List<string> files = GetSaveFiles();

        foreach (var fileName in files)
        {
            GameObject fileItem = Instantiate(saveText, savePanel);
            Text fileText = fileItem.GetComponentInChildren<Text>();
            fileText.text = fileName;
        }
    }
    private void ClearSaveFileList()
    {
        foreach (Transform child in savePanel)
        {
            Destroy(child.gameObject);
        }
    }
    /// <summary>
    /// Returns names without the .json ending, from the top level of the directory only. An absent
    /// directory gives an empty list.
    /// </summary>
    public List<string> GetSaveFiles()
    {
        List<string> saveFiles = new List<string>();
        if (Directory.Exists(saveDirectory))
        {
            var files = Directory.GetFiles(saveDirectory, "*" + fileExtension);
            foreach (var file in files)
            {
                saveFiles.Add(Path.GetFileNameWithoutExtension(file));
            }
        }
        return saveFiles;
    }
    public void SaveGame()
    {
        // Path.GetFileName keeps only the part after the last directory separator, so typed text
        // like a/b saves as b.
        fileName = "/" + Path.GetFileName(saveName.text);
        GameSaveData saveData = new GameSaveData();
        saveData.map = SceneManager.GetActiveScene().name;

        saveData.turns = card.turnCount;
        saveData.cardNum = card.cardNum;
        saveData.isCreated = card.isCreated;

        saveData.colorPower = brush.colorPower;
        saveData.selectedNation = brush.selectedNation;
        saveData.selectedOrigin = brush.selectedOrigin;
        saveData.pickedLeader = brush.pickedLeader;
        saveData.splitNation = brush.splitNation;
        saveData.hasUnited = card.hasUnited;
        saveData.nextTurn = card.nextTurn;

        // Dictionary order decides the order of tiles in the file.
        foreach (var tile in tilemapManager.tileDataDict)
        {
            TileSaveData tileData = new TileSaveData
            {
                position = tile.Key,
                kingdomIndex = tile.Value.kingdomIndex,
                originIndex = tile.Value.originIndex,
                tileColor = tile.Value.tileColor,
                originColor = tile.Value.originColor,
                leaderIndex = tile.Value.leaderIndex,
                traitIndex = tile.Value.traitIndex,
                terrainTraitIndex = tile.Value.terrainTraitIndex,
                terrainIndex = tile.Value.terrainIndex,
            };
            saveData.tiles.Add(tileData);
        }

        // These lists are copied by index, so kingdomColors, leaderTraits, terrainTraits and
        // originColors each need an entry for every index of the name list they pair with.
        for (int i = 0; i < tilemapManager.kingdomNames.Count; i++)
        {
            KingdomSaveData kingdomData = new KingdomSaveData
            {
                kingdomName = tilemapManager.kingdomNames[i],
                kingdomColor = tilemapManager.kingdomColors[i]
            };
            saveData.kingdoms.Add(kingdomData);
        }

        for (int i = 0; i < tilemapManager.leaderNames.Count; i++)
        {
            LeaderSaveData leaderData = new LeaderSaveData
            {
                leaderName = tilemapManager.leaderNames[i],
                trait = tilemapManager.leaderTraits[i],
                terrain = tilemapManager.terrainTraits[i]
            };
            saveData.leaders.Add(leaderData);
        }

        for (int i = 0; i < tilemapManager.originNames.Count; i++)
        {
            OriginSaveData originData = new OriginSaveData
            {
                originName = tilemapManager.originNames[i],
                originColor = tilemapManager.originColors[i]
            };
            saveData.origins.Add(originData);
        }

        saveFilePath = Application.persistentDataPath + fileName + ".json";
        string json = JsonUtility.ToJson(saveData, true);
        // WriteAllText replaces any existing save with the same name.
        File.WriteAllText(saveFilePath, json);
        saveName.text = null;
        // Clears the input and refreshes the list so the new file appears right away.
        DisplaySaveFiles();
        Debug.Log("Game saved!");
    }
}
