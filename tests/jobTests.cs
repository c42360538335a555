/*
 * Plays each job a player has through the typed commands of the game base class, then checks the
 * lines that "show" prints and the state of TilemapManager, mouseBrush and drawCard. Most tests
 * open a map with startMap and found a first nation, which takes index 1, while tileOf(0) finds
 * unclaimed land. Then spend paints until the turn ends, so that a nation can be selected and a
 * card drawn. Before each draw, seed fixes Random so the card, and for a new leader the traits,
 * are known in advance.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// One test for each job that the scripts offer a player.
public class jobTests : game
{
    [Fact]
    public void mainMenuSwitchesPanelsAndExits()
    {
        // Each panel lists its buttons in order. Back always returns to the three main buttons,
        // and loadGames shows only Back because the test's save folder starts empty.
        Assert.Contains("buttons: newGame, loadGames, Exit\n", run("show"));
        Assert.Contains("buttons: loadMedi, loadBrit, loadCar, loadAsia, loadMidE, Back\n", run("click newGame", "show"));
        Assert.Contains("buttons: newGame, loadGames, Exit\n", run("click Back", "show"));
        Assert.Contains("buttons: Back\n", run("click loadGames", "show"));
        Assert.Contains("buttons: newGame, loadGames, Exit\n", run("click Back", "show"));
        run("click Exit");
        Assert.True(player.quit);
    }

    [Fact]
    public void eachMapLoadsWithItsOwnLeaderNames()
    {
        string[] buttons = { "loadMedi", "loadBrit", "loadCar", "loadAsia", "loadMidE" };
        HashSet<string> pools = new HashSet<string>();
        for (int i = 0; i < buttons.Length; i++)
        {
            Assert.Contains("scene: " + scenes.maps[i] + "\n", startMap(buttons[i]));
            // Each map's leader pool is joined into one string, so five distinct strings at the
            // end mean no two maps share a pool.
            pools.Add(string.Join(",", card.leaderName));
            found("Land", "red");
            Assert.Contains(tiles.leaderNames[1], card.leaderName);
            // Escape opens the pause menu and MainMenu leaves the map, so the next startMap clicks
            // newGame from the main menu again.
            run("key Escape", "click MainMenu");
        }
        Assert.Equal(buttons.Length, pools.Count);
    }

    [Fact]
    public void mapStartGivesEachTileTheTerrainOfItsColour()
    {
        string shown = startMap();
        Assert.Contains("modeText: Political Mode\n", shown);
        Assert.Contains("turnText: Turn: 0\n", shown);
        // The array is indexed by terrainIndex: 0 white, 1 gray, 2 the mountain colour. Every tile
        // must show its terrain's colour, all three terrains must occur, and the map must have one
        // tile per grid cell.
        Color[] colours = { Color.white, Color.gray, scenes.mountainColor };
        Assert.All(tiles.tileDataDict, t => Assert.Equal(colours[t.Value.terrainIndex], tiles.tilemap.GetColor(t.Key)));
        Assert.Equal(new[] { 0, 1, 2 }, tiles.tileDataDict.Values.Select(t => t.terrainIndex).Distinct().OrderBy(t => t));
        Assert.Equal(scenes.mapWidth * scenes.mapHeight, tiles.tileDataDict.Count);
    }

    [Fact]
    public void foundingANationUsesTheTypedNameAndPickedColour()
    {
        startMap();
        found("Rome", "blue", "Peaceful", "Flatlander");
        // The typed name and the picked colour go to both the kingdom and its origin at index 1.
        Assert.Equal("Rome", tiles.kingdomNames[1]);
        Assert.Equal("Rome", tiles.originNames[1]);
        Assert.Equal(blue, tiles.kingdomColors[1]);
        Assert.Equal(blue, tiles.originColors[1]);
        Assert.Contains(tiles.leaderNames[1], card.leaderName);
        Assert.Equal("Peaceful", tiles.leaderTraits[1]);
        Assert.Equal("Flatlander", tiles.terrainTraits[1]);
        Assert.Equal(1000, brush.colorPower);
        Assert.DoesNotContain("NewNation", run("show"));
        // With these traits, one click on unclaimed terrain-0 land claims one tile for 2 power.
        // The loading test, with an Average, Hill Dweller leader, expects 3 for the same click.
        Assert.Equal(2, clickTile(tileOf(0)));
        Assert.Equal(1, count(1));
    }

    [Fact]
    public void paintingClaimsTheBrushCircleUntilPowerIsSpent()
    {
        startMap();
        found("Rome", "red", "Conqueror", "Flatlander");
        // The medium brush claims 21 tiles at 2 power each, so power falls to 1000 - 42 = 958 and
        // the bar prints that fraction as 0.96.
        string shown = run("click mediumBrush", "mouse 5.5 5.5", "down", "up", "show");
        Assert.Equal(21, count(1));
        Assert.Equal(1000 - 21 * 2, brush.colorPower);
        Assert.Contains("bar 0.96\n", shown);
        Assert.Equal(5.5f, brush.transform.position.x);
        Assert.Equal(red, brush.GetComponent<SpriteRenderer>().color);
        // The turn ends with power at exactly 0 and the card asking for a nation.
        spend();
        Assert.Equal(0, brush.colorPower);
        Assert.Contains("cardText: Select Nation\n", run("show"));
    }

    [Fact]
    public void clickingANationInspectsItAndSelectMakesItActive()
    {
        startMap();
        found("Rome", "red");
        spend();
        clickTile(tileOf(1));
        string shown = run("show");
        Assert.Contains("inspectorName: Rome\n", shown);
        Assert.Contains("inspectorOrigin: Origin: Rome\n", shown);
        Assert.Contains("inspectorLeader: Leader: " + tiles.leaderNames[1] + "\n", shown);
        Assert.Contains("traitText: Traits: Average, Hill Dweller\n", shown);
        Assert.Contains("tileCountInspector: Land Area: " + count(1) + "\n", shown);
        // The inspector swatch is the nation's colour at 0.8 alpha.
        Assert.Equal(new Color(red.r, red.g, red.b, 0.8f), brush.inspectorColor[0].color);
        clickTile(tileOf(0));
        Assert.False(brush.inspectorObject.activeSelf);
        // select clicks Rome's tile and then selectNation, which makes Rome active and moves the
        // card on to Draw Card.
        select(1);
        Assert.Equal(1, brush.selectedNation);
        Assert.Contains("cardText: Draw Card\n", run("show"));
    }

    [Fact]
    public void drawingACardStartsTheNextTurn()
    {
        startMap();
        found("Rome", "red", "Isolationist", "Mountaineer");
        // Cards 1, 4 and 7 give the three expand cards. Power after each draw is expected to be
        // 1000 >> i, that is 1000, 500 and 250, and the turn text rises by one per draw.
        int[] cards = { 1, 4, 7 };
        string[] names = { "LARGE EXPAND", "MEDIUM EXPAND", "SMALL EXPAND" };
        for (int i = 0; i < cards.Length; i++)
        {
            spend();
            select(1);
            seed(cards[i]);
            Assert.Contains("cardText: " + names[i] + "\n", run("click Draw", "show"));
            Assert.Contains("turnText: Turn: " + (i + 1) + "\n", run("show"));
            Assert.Equal(1000 >> i, brush.colorPower);
        }
        spend();
        select(1);
        // Card 14, with Conqueror and Flatlander forced, gives a new leader, stores the new trait
        // and clears the selection to 0.
        seed(14, "Conqueror", "Flatlander");
        Assert.Contains("cardText: New Leader, Select Nation\n", run("click Draw", "show"));
        Assert.Equal("Conqueror", tiles.leaderTraits[1]);
        Assert.Equal(0, brush.selectedNation);
    }

    [Fact]
    public void splittingGivesTheNewNationPartOfTheOldOnesLand()
    {
        startMap();
        found("Rome", "red");
        spend();
        string[] names = { "Carthage", "Utica" };
        // Card 11 is SPLIT and 12 SMALL SPLIT. The new nation takes index 2 + i with power
        // romeTiles / (2 << i). For example, 300 Rome tiles give 150 power on the first pass, and
        // on the second pass Rome's count at that time is divided by 4.
        for (int i = 0; i < names.Length; i++)
        {
            select(1);
            int romeTiles = count(1);
            Dictionary<Vector3Int, int> before = tiles.tileDataDict.ToDictionary(t => t.Key, t => t.Value.kingdomIndex);
            seed(11 + i);
            Assert.Contains("cardText: " + (i == 0 ? "SPLIT" : "SMALL SPLIT") + "\n", run("click Draw", "show"));
            found(names[i], "blue");
            Assert.Equal(romeTiles / (2 << i), brush.colorPower);
            // The small brush claims one tile per step, and the new nation ends with as many tiles
            // as it had power, one power per tile.
            spend("smallBrush");
            Assert.Equal(romeTiles / (2 << i), count(2 + i));
            // Every tile either keeps its owner or has passed from Rome to the new nation.
            Assert.All(tiles.tileDataDict, t => Assert.True(t.Value.kingdomIndex == before[t.Key] || before[t.Key] == 1 && t.Value.kingdomIndex == 2 + i));
        }
    }

    [Fact]
    public void unionPassesTheInspectedNationsLandToTheSelectedOne()
    {
        startMap();
        found("Rome", "red");
        spend();
        select(1);
        seed(10, "Average", "Hill Dweller");
        run("click Draw");
        found("Carthage", "blue");
        // Carthage paints from the right edge so that its land lies apart from Rome's.
        spend(fromRight: true);
        int romeTiles = count(1);
        int carthageTiles = count(2);
        select(1);
        // Card 13 is UNION: inspecting Carthage then offers the uniteNations button.
        seed(13);
        Assert.Contains("cardText: UNION\n", run("click Draw", "show"));
        Vector3Int carthage = tileOf(2);
        clickTile(carthage);
        Assert.Contains("uniteNations", run("show"));
        run("click uniteNations");
        // Carthage's tiles all move to Rome, which now holds both counts, and a former Carthage
        // tile takes Rome's origin and leader index 1.
        Assert.Equal(0, count(2));
        Assert.Equal(romeTiles + carthageTiles, count(1));
        Assert.Equal(1, tiles.tileDataDict[carthage].originIndex);
        Assert.Equal(1, tiles.tileDataDict[carthage].leaderIndex);
        Assert.Contains("cardText: Select Nation\n", run("show"));
    }

    [Fact]
    public void editingANationRenamesAndRecoloursIt()
    {
        startMap();
        found("Rome", "red");
        spend();
        clickTile(tileOf(1));
        // The edit buttons toggle. The first click opens the input filled with the current value
        // in brackets, and the second click applies what was typed; enter also applies it.
        Assert.Contains("editNameInput: [Rome]\n", run("click editNationNameButton", "show"));
        run("type editNameInput Roma", "click editNationNameButton");
        Assert.Equal("Roma", tiles.kingdomNames[1]);
        run("click editNationNameButton", "type editNameInput Byzantium", "enter editNameInput");
        Assert.Contains("inspectorName: Byzantium\n", run("show"));
        run("click editLeaderButton", "type editLeaderInput Caesar", "enter editLeaderInput");
        Assert.Equal("Caesar", tiles.leaderNames[1]);
        Assert.Contains("inspectorLeader: Leader: Caesar\n", run("show"));
        // Recolouring changes the nation's colour, its tiles on the map and the second swatch,
        // which keeps the 0.8 alpha.
        run("click editColorButton", "click green", "click editColorButton");
        Assert.Equal(green, tiles.kingdomColors[1]);
        Assert.Equal(green, tiles.tilemap.GetColor(tileOf(1)));
        Assert.Equal(0.8f, brush.inspectorColor[1].color.a);
        Assert.Equal(green.g, brush.inspectorColor[1].color.g);
        // Land painted after looking at another nation carries that nation's leader, shown and edited.
        select(1);
        seed(10);
        run("click Draw");
        found("Carthage", "blue");
        spend(fromRight: true);
        select(1);
        // Rome stays selected while Carthage is inspected, before the large-expand draw (card 1)
        // and the painting.
        clickTile(tileOf(2));
        seed(1);
        run("click Draw");
        spend();
        clickTile(tiles.tileDataDict.First(t => t.Value.kingdomIndex == 1 && t.Value.leaderIndex == 2).Key);
        Assert.Contains("editLeaderInput: [" + tiles.leaderNames[2] + "]\n", run("click editLeaderButton", "show"));
        run("type editLeaderInput Hanno", "enter editLeaderInput");
        run("click editLeaderButton", "type editLeaderInput Hamilcar", "click editLeaderButton");
        // Edits on that land go to leader 2, leaving Caesar on leader 1. Hamilcar, applied by the
        // button, replaces Hanno, applied by enter.
        Assert.Equal(new[] { "", "Caesar", "Hamilcar" }, tiles.leaderNames);
    }

    [Fact]
    public void brushSizesChangeThePaintedCircleAndCursor()
    {
        startMap();
        found("Rome", "red");
        string[] sizes = { "smallBrush", "mediumBrush", "bigBrush" };
        int[] painted = { 1, 21, 81 };
        float[] scales = { 5, 15, 25 };
        // The click points lie far apart, so each circle lands on unclaimed land and the count
        // difference is only the new tiles.
        string[] places = { "14.5 3.5", "4.5 4.5", "9.5 20.5" };
        for (int i = 0; i < sizes.Length; i++)
        {
            int before = count(1);
            run("click " + sizes[i], "mouse " + places[i], "down", "up");
            Assert.Equal(painted[i], count(1) - before);
            Assert.Equal(scales[i], brush.transform.localScale.x);
        }
    }

    [Fact]
    public void mapModesShowNationOrOriginColours()
    {
        startMap();
        found("Rome", "red");
        spend();
        clickTile(tileOf(1));
        // Recolouring Rome blue leaves its origin red, so the two modes show different colours for
        // the same tile.
        run("click editColorButton", "click blue", "click editColorButton");
        Assert.Contains("modeText: Origin Mode\n", run("click originMode", "show"));
        Assert.Equal(red, tiles.tilemap.GetColor(tileOf(1)));
        Assert.Contains("modeText: Political Mode\n", run("click politicalMode", "show"));
        Assert.Equal(blue, tiles.tilemap.GetColor(tileOf(1)));
    }

    [Fact]
    public void pauseMenuOpensClosesAndSwitchesMenus()
    {
        startMap();
        Assert.Contains("Resume, Save, Load, MainMenu, Exit", run("key Escape", "show"));
        Assert.Contains("SaveGame, Back", run("click Save", "show"));
        Assert.Contains("Resume, Save, Load, MainMenu, Exit", run("click Back", "show"));
        // With no nation founded, NewNation is still listed, and the empty save folder adds no
        // load buttons before Back.
        Assert.Contains("NewNation, Back\n", run("click Load", "show"));
        Assert.DoesNotContain("Resume", run("click Back", "click Resume", "show"));
        Assert.DoesNotContain("Resume", run("key Escape", "key Escape", "show"));
        Assert.Contains("scene: Main Menu\n", run("key Escape", "click MainMenu", "show"));
        startMap();
        run("key Escape", "click Exit");
        Assert.True(player.quit);
    }

    [Fact]
    public void savingWritesTheWholeGameAsJson()
    {
        startMap();
        found("Rome", "red");
        run("mouse 3.5 3.5", "down", "up");
        Assert.Contains("saveText: first\n", run("key Escape", "click Save", "type saveName first", "click SaveGame", "show"));
        Assert.Contains("saveName: []\n", run("show"));
        // The save goes to first.json in the persistent data folder, which the base class points
        // at the test's temporary folder.
        JsonElement save = JsonDocument.Parse(File.ReadAllText(Path.Combine(saves, "first.json"))).RootElement;
        Assert.Equal("Mediterranean", save.GetProperty("map").GetString());
        Assert.Equal(scenes.mapWidth * scenes.mapHeight, save.GetProperty("tiles").GetArrayLength());
        JsonElement tile = save.GetProperty("tiles").EnumerateArray().First(t => t.GetProperty("kingdomIndex").GetInt32() == 1);
        Assert.Equal(3, tile.GetProperty("position").GetProperty("x").GetInt32());
        Assert.Equal("Rome", save.GetProperty("kingdoms")[1].GetProperty("kingdomName").GetString());
        Assert.Equal("Rome", save.GetProperty("origins")[1].GetProperty("originName").GetString());
        Assert.Equal("Hill Dweller", save.GetProperty("leaders")[1].GetProperty("terrain").GetString());
        Assert.Equal(brush.colorPower, save.GetProperty("colorPower").GetSingle());
        // 10 is the card number the tests seed to draw the new-nation card.
        Assert.Equal(10, save.GetProperty("cardNum").GetInt32());
        Assert.True(save.GetProperty("isCreated").GetBoolean());
    }

    [Fact]
    public void loadingRestoresASavedGameFromEitherMenu()
    {
        startMap();
        found("Rome", "red");
        run("mouse 3.5 3.5", "down", "up");
        float power = brush.colorPower;
        run("key Escape", "click Save", "type saveName first", "click SaveGame", "click Back", "click MainMenu");
        Assert.Contains("loadButton (first)", run("click loadGames", "show"));
        string shown = run("click first", "show");
        Assert.Contains("scene: Mediterranean\n", shown);
        Assert.Contains("cardText: NEW NATION\n", shown);
        Assert.DoesNotContain("NewNation", shown);
        Assert.Equal(power, brush.colorPower);
        Assert.Equal("Rome", tiles.kingdomNames[1]);
        Assert.Equal(1, tiles.tileDataDict[new Vector3Int(3, 3, 0)].kingdomIndex);
        // This click spends 3 power, so reloading from the pause menu below must bring the saved
        // power back.
        Assert.Equal(3, clickTile(tileOf(0)));
        run("key Escape", "click Load", "click first");
        Assert.Equal(power, brush.colorPower);
    }

    [Fact]
    public void gridSpriteTakesItsSizeAndTileColours()
    {
        startMap();
        gridSpawner grid = Object.FindObjectOfType<gridSpawner>();
        Texture2D texture = grid.GetComponent<SpriteRenderer>().sprite.texture;
        Assert.Equal((scenes.mapWidth, scenes.mapHeight), (texture.width, texture.height));
        Assert.Equal(Color.white, texture.GetPixel(scenes.mapWidth - 1, scenes.mapHeight - 1));
        // The old texture compares equal to null after SetTileColor, so it has been replaced
        // rather than painted into, and the sprite's texture must be fetched again.
        grid.SetTileColor(3, 4, red);
        Assert.True(texture == null);
        texture = grid.GetComponent<SpriteRenderer>().sprite.texture;
        // x picks the column and y the row: (3, 4) turns red while (4, 3) stays white.
        Assert.Equal(red, texture.GetPixel(3, 4));
        Assert.Equal(Color.white, texture.GetPixel(4, 3));
        Sprite sprite = grid.GetComponent<SpriteRenderer>().sprite;
        // Coordinates just outside the grid, one past the width or below zero, leave the same
        // sprite in place.
        grid.SetTileColor(scenes.mapWidth, 0, blue);
        grid.SetTileColor(0, -1, blue);
        Assert.Same(sprite, grid.GetComponent<SpriteRenderer>().sprite);
    }
}
