using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the example's scenes and typed commands, as a player would, with the
/// saves in a folder of the test's own.
/// </summary>
public abstract class game : IDisposable
{
    protected static readonly Color red = new Color(0.9f, 0.1f, 0.1f);
    protected static readonly Color blue = new Color(0.1f, 0.2f, 0.9f);
    protected static readonly Color green = new Color(0.1f, 0.7f, 0.2f);
    protected readonly string saves = Directory.CreateTempSubdirectory().FullName;
    readonly StringWriter output = new StringWriter();
    readonly player play;

    protected game()
    {
        Console.SetError(TextWriter.Null);
        Application.persistentDataPath = saves;
        play = new player(output);
    }

    public void Dispose()
    {
        Directory.Delete(saves, true);
    }

    protected TilemapManager tiles => Object.FindObjectOfType<TilemapManager>();
    protected mouseBrush brush => Object.FindObjectOfType<mouseBrush>();
    protected drawCard card => Object.FindObjectOfType<drawCard>();

    // Runs the commands and returns what they printed.
    protected string run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands)
        {
            play.run(command);
        }
        return output.ToString();
    }

    protected string startMap(string button = "loadMedi")
    {
        return run("click newGame", "click " + button, "show");
    }

    // Seeds Unity's Random so that the next draw gives the card (0: no draw) and the next leader the traits.
    protected void seed(int cardNum, string trait = null, string terrain = null)
    {
        for (int s = 0; ; s++)
        {
            Random.InitState(s);
            bool fits = cardNum == 0 || Random.Range(1, 15) == cardNum;
            if (trait != null)
            {
                Random.Range(0, card.leaderName.Count);
                fits &= card.leaderTrait[Random.Range(0, card.leaderTrait.Count)] == trait;
                fits &= card.terrainTrait[Random.Range(0, card.terrainTrait.Count)] == terrain;
            }
            if (fits)
            {
                Random.InitState(s);
                return;
            }
        }
    }

    protected void found(string name, string colour, string trait = "Average", string terrain = "Hill Dweller")
    {
        seed(0, trait, terrain);
        run("type inputName " + name, "click " + colour, "click NewNation");
    }

    // Paints across the map, from the left or the right, until the turn ends.
    protected void spend(string brushButton = "bigBrush", bool fromRight = false)
    {
        int step = brushButton == "smallBrush" ? 1 : 5;
        IEnumerable<int> columns = Enumerable.Range(0, 48 / step + 1).Select(i => Math.Min(i * step, 47));
        run("click " + brushButton, "mouse 0.5 0.5", "down");
        foreach (int x in fromRight ? columns.Reverse() : columns)
        {
            for (int y = 0; y < 32 && !card.nextTurn; y += step)
            {
                run($"mouse {x}.5 {y}.5");
            }
        }
        run("up");
        Assert.True(card.nextTurn);
    }

    protected Vector3Int tileOf(int nation, int terrain = 0)
    {
        return tiles.tileDataDict.First(t => t.Value.kingdomIndex == nation && t.Value.terrainIndex == terrain).Key;
    }

    // Moves to the tile and clicks it; returns what that cost in power.
    protected float clickTile(Vector3Int tile)
    {
        float before = brush.colorPower;
        run($"mouse {tile.x}.5 {tile.y}.5", "down", "up");
        return before - brush.colorPower;
    }

    protected void select(int nation)
    {
        clickTile(tileOf(nation));
        run("click selectNation");
    }

    protected int count(int nation)
    {
        return tiles.GetTileCountForKingdom(nation);
    }
}
