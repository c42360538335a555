/*
 * Tests of the game's rules, run through helpers inherited from game. Each test starts a map,
 * founds nations and sends scripted input through run. It then checks painting costs, card
 * outcomes, save round trips or tile validation. The state method gathers what a save holds from
 * the card, brush and tiles scripts in a fixed order, so two snapshots serialized with JsonUtility
 * can be compared as strings.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The rules that the jobs rest on.
public class ruleTests : game
{
    /// <summary>
    /// Base cost per leader trait for the first row of tiles checked below; ownedCost holds the
    /// second row's, and each is added to terrainCost, so an Isolationist Flatlander on land 2
    /// expects 2 + 3 = 5 and then 3 + 3 = 6.
    /// </summary>
    static readonly Dictionary<string, int> unownedCost = new Dictionary<string, int> { ["Conqueror"] = 1, ["Expansionist"] = 0, ["Isolationist"] = 2, ["Peaceful"] = 1, ["Average"] = 1 };
    static readonly Dictionary<string, int> ownedCost = new Dictionary<string, int> { ["Conqueror"] = 1, ["Expansionist"] = 3, ["Isolationist"] = 3, ["Peaceful"] = 4, ["Average"] = 3 };
    /// <summary>
    /// Indexed by the land argument 0 to 2 passed to tileOf; a Mountaineer pays 3, 2, 1.
    /// </summary>
    static readonly Dictionary<string, int[]> terrainCost = new Dictionary<string, int[]> { ["Flatlander"] = new[] { 1, 2, 3 }, ["Hill Dweller"] = new[] { 2, 1, 2 }, ["Mountaineer"] = new[] { 3, 2, 1 } };

    [Fact]
    public void paintingCostsByLeaderTraitAndTerrainTraitAndNothingOnOwnLand()
    {
        (string, string)[] leaders = { ("Conqueror", "Mountaineer"), ("Expansionist", "Hill Dweller"), ("Isolationist", "Flatlander"), ("Peaceful", "Flatlander"), ("Average", "Mountaineer") };
        foreach ((string trait, string terrain) in leaders)
        {
            // Every pass restarts the map, and each pass ends back at the main menu, so leader
            // pairs do not share state.
            startMap();
            found("Rome", "red", "Peaceful", "Mountaineer");
            run("click smallBrush");
            clickTile(tileOf(0, 1));
            clickTile(tileOf(0, 2));
            spend();
            select(1);
            // Seeding before Draw fixes the draw, so the second nation is founded with the trait
            // pair under test.
            seed(10, trait, terrain);
            run("click Draw");
            found("Carthage", "blue", trait, terrain);
            run("click smallBrush");
            for (int land = 0; land < 3; land++)
            {
                Assert.Equal(unownedCost[trait] + terrainCost[terrain][land], clickTile(tileOf(0, land)));
                Assert.Equal(ownedCost[trait] + terrainCost[terrain][land], clickTile(tileOf(1, land)));
                // Tiles of the third row cost nothing for any trait pair.
                Assert.Equal(0, clickTile(tileOf(2, land)));
            }
            run("key Escape", "click MainMenu");
        }
    }

    [Fact]
    public void nothingIsPaintedWhileThePointerIsOverTheInterface()
    {
        startMap();
        found("Rome", "red");
        // The button is held for three frames with the pointer over the interface, and no tile is
        // counted; releasing at the same spot counts one.
        run("mouse 3.5 3.5", "click smallBrush", "down", "frames 3");
        Assert.Equal(0, count(1));
        run("mouse 3.5 3.5", "up");
        Assert.Equal(1, count(1));
    }

    [Fact]
    public void unionWithOneNationIsALargeExpand()
    {
        startMap();
        found("Rome", "red");
        spend();
        select(1);
        // With Rome as the only nation, seed 13 is expected to draw LARGE EXPAND, leaving 1000
        // paint power and the unite button hidden.
        seed(13);
        Assert.Contains("cardText: LARGE EXPAND\n", run("click Draw", "show"));
        Assert.Equal(1000, brush.colorPower);
        Assert.False(brush.uniteButton.activeSelf);
    }

    [Fact]
    public void aSaveReadBackRestoresEveryFieldItWrote()
    {
        startMap();
        found("Rome", "red");
        spend();
        select(1);
        seed(13);
        run("click Draw", "click smallBrush");
        clickTile(tileOf(0));
        // The snapshot is taken after a paint, so the save must carry the changed tile and the
        // spent power.
        string before = JsonUtility.ToJson(state(), true);
        run("key Escape", "click Save", "type saveName middle", "click SaveGame", "click Back", "click MainMenu", "click loadGames", "click middle");
        Assert.Equal(before, JsonUtility.ToJson(state(), true));
        // After loading, the same tile still costs 3, so painting works from the restored state.
        Assert.Equal(3, clickTile(tileOf(0)));
    }

    [Fact]
    public void aSaveThatIsGoneLeavesTheSceneAsItIs()
    {
        startMap();
        run("key Escape", "click Save", "type saveName gone", "click SaveGame", "click Back", "click MainMenu", "click loadGames");
        // Deleting the file between listing and clicking makes the load fail; the scene must stay
        // on the main menu with no loaded data.
        File.Delete(Path.Combine(saves, "gone.json"));
        run("click gone");
        Assert.Equal("Main Menu", SceneManager.GetActiveScene().name);
        Assert.Null(GameManager.loadedGameData);
    }

    [Fact]
    public void setTileRefusesAKingdomOutOfRange()
    {
        startMap();
        found("Rome", "red");
        Vector3Int tile = tileOf(0);
        // Indices 2 and -1 are both refused, leaving kingdom 0 and white; index 1, Rome, is
        // accepted and colours the tile red.
        tiles.SetTile(tile, 2, 1, 1);
        tiles.SetTile(tile, -1, 1, 1);
        Assert.Equal(0, tiles.tileDataDict[tile].kingdomIndex);
        Assert.Equal(Color.white, tiles.tilemap.GetColor(tile));
        tiles.SetTile(tile, 1, 1, 1);
        Assert.Equal(red, tiles.tilemap.GetColor(tile));
    }

    // What a save holds, read from the scene's scripts.
    GameSaveData state()
    {
        GameSaveData data = new GameSaveData { cardNum = card.cardNum, isCreated = card.isCreated, hasUnited = card.hasUnited, nextTurn = card.nextTurn, turns = card.turnCount };
        data.colorPower = brush.colorPower;
        data.selectedNation = brush.selectedNation;
        data.selectedOrigin = brush.selectedOrigin;
        data.pickedLeader = brush.pickedLeader;
        data.splitNation = brush.splitNation;
        // Ordering by row then column keeps the tile list independent of dictionary order, so the
        // two JSON snapshots compare equal.
        foreach (KeyValuePair<Vector3Int, TileData> tile in tiles.tileDataDict.OrderBy(t => t.Key.y).ThenBy(t => t.Key.x))
        {
            TileData t = tile.Value;
            data.tiles.Add(new TileSaveData { position = tile.Key, kingdomIndex = t.kingdomIndex, originIndex = t.originIndex, tileColor = t.tileColor, originColor = t.originColor, leaderIndex = t.leaderIndex, traitIndex = t.traitIndex, terrainTraitIndex = t.terrainTraitIndex, terrainIndex = t.terrainIndex });
        }
        // Names and colours are paired by index, so each colour list must be at least as long as
        // its name list.
        data.kingdoms = tiles.kingdomNames.Select((n, i) => new KingdomSaveData { kingdomName = n, kingdomColor = tiles.kingdomColors[i] }).ToList();
        data.origins = tiles.originNames.Select((n, i) => new OriginSaveData { originName = n, originColor = tiles.originColors[i] }).ToList();
        data.leaders = tiles.leaderNames.Select((n, i) => new LeaderSaveData { leaderName = n, trait = tiles.leaderTraits[i], terrain = tiles.terrainTraits[i] }).ToList();
        return data;
    }
}
