/*
 * Keeps a TileData record for each cell position of the tilemap and colors the cells by terrain,
 * kingdom or origin. Start first restores a saved game, if GameManager holds one, through
 * ApplyLoadedData. It then reads each tile's color to set its terrain index: white is 0, gray is
 * 1, and black is 2, which is recolored to the mountColor sprite color. The mode methods repaint
 * cells from kingdomColors or originColors, where index 0 is never painted. SetTile, UniteKingdoms
 * and UpdateTileColors change records and cell colors together, and GetTileCountForKingdom counts
 * records.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using System;

public class TilemapManager : MonoBehaviour
{
    public Tilemap tilemap; //the tilemap that we use for this game
    public mouseBrush brush;

    public drawCard card;
    
    public Text modeText;
    public List<string> kingdomNames;
    public List<string> originNames;

    public List<Color> kingdomColors;
    public List<Color> originColors;
    
    public List<string> leaderNames;
    public List<string> leaderTraits;
    public List<string> terrainTraits;
    public Dictionary<Vector3Int, TileData> tileDataDict = new Dictionary<Vector3Int, TileData>();
    public GameObject mountColor;
    public void Start()
    {
        modeText.text = "Political Mode";
        if (GameManager.loadedGameData != null)
        {
            // If there is loaded game data, apply it to the tilemap
            ApplyLoadedData(GameManager.loadedGameData);
            // Cleared so that a later Start does not apply the same save again.
            GameManager.loadedGameData = null; // Clear loaded data
        }

        // This runs after the loaded colors are applied. A cell painted with a kingdom color or
        // mountColor matches none of the three checks, so it keeps its loaded terrainIndex, while
        // plain white or gray cells are set to 0 or 1 again.
        foreach (var position in tilemap.cellBounds.allPositionsWithin)
        {
            if (tilemap.HasTile(position))
            {
                // Tile exists, retrieve its color
                Color tileColor = tilemap.GetColor(position);
                TileData data;

                if (!tileDataDict.TryGetValue(position, out data))
                {
                    data = new TileData();
                    tileDataDict[position] = data;
                }

                if (tileColor == Color.white)
                {
                    data.terrainIndex = 0;
                }
                if (tileColor == Color.gray)
                {
                    data.terrainIndex = 1;
                }
                
                // Black marks a mountain in the painted map. Recoloring it means a later scan no
                // longer sees black, so the cell keeps terrainIndex 2.
                if(tileColor == Color.black)
                {
                    data.terrainIndex = 2;
                    
                    tilemap.SetColor(position, mountColor.GetComponent<SpriteRenderer>().color);
                }
            }
        }
    }

private void ApplyLoadedData(GameSaveData loadedData)
{
    foreach (TileSaveData tileData in loadedData.tiles)
    {
        Vector3Int position = tileData.position;

        TileData data;
        // Records are reused when present, so a save only overwrites the fields listed below and
        // leaves other TileData fields as they were.
        if (!tileDataDict.TryGetValue(position, out data))
        {
            data = new TileData();
            tileDataDict[position] = data;
        }
        
        data.kingdomIndex = tileData.kingdomIndex;
        data.originIndex = tileData.originIndex;
        data.tileColor = tileData.tileColor;
        data.originColor = tileData.originColor;
        data.leaderIndex = tileData.leaderIndex;
        data.traitIndex = tileData.traitIndex;
        data.terrainTraitIndex = tileData.terrainTraitIndex;
        data.terrainIndex = tileData.terrainIndex;

        if (data.terrainIndex == 0)
        {
            tilemap.SetColor(position, Color.white);
        }
        if (data.terrainIndex == 1)
        {
            tilemap.SetColor(position, Color.gray);
        }
        if (data.terrainIndex == 2)
        {
            tilemap.SetColor(position, mountColor.GetComponent<SpriteRenderer>().color);
        }
        // Applied after the terrain color, so a kingdom color replaces it. For example,
        // terrainIndex 1 with kingdomIndex 3 ends up with the saved tileColor, not gray.
        if (data.kingdomIndex > 0)
        {
            tilemap.SetColor(position, data.tileColor);
        }
    }

        // Apply kingdom data
        kingdomNames = new List<string>(loadedData.kingdoms.Count);
        kingdomColors = new List<Color>(loadedData.kingdoms.Count);

        for (int i = 0; i < loadedData.kingdoms.Count; i++)
        {
            kingdomNames.Add(loadedData.kingdoms[i].kingdomName);
            kingdomColors.Add(loadedData.kingdoms[i].kingdomColor);
        }
        // Apply leader data
        leaderNames = new List<string>(loadedData.leaders.Count);
        leaderTraits = new List<string>(loadedData.leaders.Count);
        terrainTraits = new List<string>(loadedData.leaders.Count);
        for (int i = 0; i < loadedData.leaders.Count; i++)
        {
            leaderNames.Add(loadedData.leaders[i].leaderName);
            leaderTraits.Add(loadedData.leaders[i].trait);
            terrainTraits.Add(loadedData.leaders[i].terrain);
        }

        // Apply origin data
        originNames = new List<string>(loadedData.origins.Count);
        originColors = new List<Color>(loadedData.origins.Count);

        for (int i = 0; i < loadedData.origins.Count; i++)
        {
            originNames.Add(loadedData.origins[i].originName);
            originColors.Add(loadedData.origins[i].originColor);
        }
        
        // Assign the drawCard's cardNum variable to the saved cardNum from the SaveCard class
        card.cardNum = loadedData.cardNum;
        card.isCreated = loadedData.isCreated;
        brush.colorPower = loadedData.colorPower;
        brush.selectedNation = loadedData.selectedNation;
        brush.selectedOrigin = loadedData.selectedOrigin;
        brush.pickedLeader = loadedData.pickedLeader;
        brush.splitNation = loadedData.splitNation;
        card.hasUnited = loadedData.hasUnited;
        // ReDraw runs before nextTurn and turnCount are restored, so it sees their previous
        // values.
        card.ReDraw();
        card.nextTurn = loadedData.nextTurn;
        card.turnCount = loadedData.turns;
    }

public void politicalMode()
{
    modeText.text = "Political Mode";

    // Every position in the bounds gains a record, even empty cells. Those records are then
    // counted by GetTileCountForKingdom when their index matches.
    foreach (var position in tilemap.cellBounds.allPositionsWithin)
    {
        TileData data;
        if (!tileDataDict.TryGetValue(position, out data))
        {
            data = new TileData();
            tileDataDict[position] = data;
        }

        // Index 0 is skipped, so such cells keep whatever color they had. The index must be below
        // kingdomColors.Count, or the lookup throws.
        if (tilemap.HasTile(position) && data.kingdomIndex >= 1)
        {
            tilemap.SetColor(position, kingdomColors[data.kingdomIndex]);
        }
    }
}


    public void originMode()
    {
        modeText.text = "Origin Mode";
        foreach (var position in tilemap.cellBounds.allPositionsWithin)
        {
            TileData data;
            if (!tileDataDict.TryGetValue(position, out data))
            {
                data = new TileData();
                tileDataDict[position] = data;
            }

            // Same rule as in politicalMode, applied with originColors and originIndex.
            if (tilemap.HasTile(position) && data.originIndex >= 1)
            {
                tilemap.SetColor(position, originColors[data.originIndex]);
            }
        }
    }

    public void SetTile(Vector3Int tilePosition, int kingdomIndex, int originIndex, int leaderIndex)
    {
        // The check uses kingdomNames.Count but the color comes from kingdomColors, so both lists
        // must be at least this long. originIndex and leaderIndex are stored without a check.
        if (kingdomIndex < 0 || kingdomIndex >= kingdomNames.Count)
        {
            Debug.LogWarning("Invalid kingdom index.");
            return;
        }

        TileData data;
        if (!tileDataDict.TryGetValue(tilePosition, out data))
        {
            data = new TileData();
            tileDataDict[tilePosition] = data;
        }

        data.originIndex = originIndex;
        data.kingdomIndex = kingdomIndex;
        data.tileColor = kingdomColors[kingdomIndex];
        data.leaderIndex = leaderIndex;
        
        tilemap.SetColor(tilePosition, data.tileColor);
    }

public void UniteKingdoms(int sourceKingdom, int targetKingdom, int originKingdom, int uniteLeader)
{
    // Only positions that already have a record are changed. For example, if kingdom 2 unites into
    // kingdom 5, every record with index 2 gets index 5, the given origin and leader, and kingdom
    // 5's color.
    foreach (var position in tilemap.cellBounds.allPositionsWithin)
    {
        TileData data;
        if (tileDataDict.TryGetValue(position, out data))
        {
            if (data.kingdomIndex == sourceKingdom)
            {
                // Update origin and kingdom for the tiles in the source kingdom
                data.originIndex = originKingdom;
                data.kingdomIndex = targetKingdom;

                SetTile(position, targetKingdom, originKingdom, uniteLeader);
                // Update the color of the tile
                tilemap.SetColor(position, kingdomColors[targetKingdom]);
            }
        }
    }

    // These card flags are set even when no tile matched sourceKingdom.
    card.isUniting = false;
    card.hasUnited = true;
    card.nextTurn = true;
}

    /// <summary>
    /// Counts records in the dictionary rather than tiles on the map, so records that politicalMode
    /// or originMode added for empty cells are included.
    /// </summary>
    public int GetTileCountForKingdom(int kingdomIndex)
    {
        int tileCount = 0;
        foreach (var tileData in tileDataDict.Values)
        {
            if (tileData.kingdomIndex == kingdomIndex)
            {
                tileCount++;
            }
        }
        return tileCount;
    }

    /// <summary>
    /// Only the stored tileColor and the cell color change. kingdomColors is left as it was, so a
    /// later politicalMode repaints these cells with the list color.
    /// </summary>
    public void UpdateTileColors(int kingdomIndex, Color newColor)
    {
        // Update the color of tiles for the specified kingdomIndex
        foreach (var kvp in tileDataDict)
        {
            Vector3Int position = kvp.Key;
            TileData tileData = kvp.Value;

            if (tileData.kingdomIndex == kingdomIndex)
            {
                tileData.tileColor = newColor;
                tilemap.SetColor(position, newColor);
            }
        }
    }

}
