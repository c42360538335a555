/*
 * State of one map tile: two colors plus integer indexes into kingdom, origin, leader, trait and
 * terrain lists. A new tile starts white with every index 0.
 */
using UnityEngine;

[System.Serializable]
public class TileData
{
    public Color tileColor;
    public int kingdomIndex;
    public int originIndex;
    public Color originColor;
    public int leaderIndex;
    public int traitIndex;
    public int terrainTraitIndex;
    public int terrainIndex;

    public TileData()
    {
        tileColor = Color.white;
        originColor = Color.white;
        kingdomIndex = 0;
        originIndex = 0;
        leaderIndex = 0;
        traitIndex = 0;
        terrainTraitIndex = 0;
        terrainIndex = 0;
    }
}
