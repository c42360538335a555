/*
 * Drives the game without a screen, from text commands. The static constructor registers the
 * scenes that are built in code, and the constructor opens the main menu. After that, run parses
 * one command, acts through UI objects found among active objects, and advances one frame. show
 * prints the visible UI and, on a map, the tilemap as a grid of characters with a legend.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the game from typed commands, one a line, each followed by one frame:
/// click NAME, type NAME TEXT, enter NAME, mouse X Y, down, up, key NAME, frames N, show.
/// </summary>
public class player
{
    /// <summary>
    /// Set when the application quits; the console loop stops reading once it is true.
    /// </summary>
    public static bool quit;
    readonly TextWriter output;

    static player()
    {
        scenes.register();
        Application.quitting += () => quit = true;
    }

    public player(TextWriter output)
    {
        this.output = output;
        // Cleared here because the flag is static and may still be set from an earlier game in
        // this process.
        quit = false;
        SceneManager.LoadScene("Main Menu");
        // One frame loads the menu so its buttons exist before the first command.
        PlayerLoop.RunFrame();
    }

    public void run(string line)
    {
        // Only the first space splits, so the rest may hold spaces, as a typed text or a label
        // can.
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click":
                // Matches either the object's name or its label text; the first match in scene
                // order wins.
                Button clicked = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.gameObject.name == rest || label(b) == rest);
                if (clicked == null)
                {
                    output.WriteLine("no active button " + rest);
                    break;
                }
                // Marks the pointer as over UI for this click; the mouse command clears the flag
                // again.
                EventSystem.current.pointerOverUI = true;
                clicked.onClick.Invoke();
                break;
            case "type":
                string[] named = rest.Split(' ', 2);
                // Sets the text without firing onEndEdit, which enter does; "type inputName" with
                // no text clears the field.
                field(named[0])?.text = named.Length > 1 ? named[1] : "";
                break;
            case "enter":
                InputField submitted = field(rest);
                submitted?.onEndEdit.Invoke(submitted.text);
                break;
            case "mouse":
                // Invariant culture keeps "1.5" a decimal point whatever the machine's locale.
                float[] at = rest.Split(' ').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
                Input.mousePosition = new Vector3(at[0], at[1], 0f);
                EventSystem.current.pointerOverUI = false;
                break;
            case "down":
            case "up":
                Input.SetMouseButton(words[0] == "down");
                break;
            case "key":
                Input.PressKey(Enum.Parse<KeyCode>(rest));
                break;
            case "frames":
                int frames = int.Parse(rest);
                // Starts at 1 because run's own frame at the end makes N in total: "frames 3" runs
                // two here plus one after, and 0 or 1 gives one frame.
                for (int i = 1; i < frames; i++)
                {
                    PlayerLoop.RunFrame();
                }
                break;
            case "show":
                show();
                break;
            // A blank line runs no frame, and neither does an unknown command below.
            case "":
                return;
            default:
                output.WriteLine("unknown command " + words[0]);
                return;
        }
        PlayerLoop.RunFrame();
    }

    InputField field(string name)
    {
        InputField found = Object.FindObjectsOfType<InputField>().FirstOrDefault(f => f.gameObject.name == name);
        if (found == null)
        {
            output.WriteLine("no active field " + name);
        }
        return found;
    }

    static string label(Button button)
    {
        return button.gameObject.GetComponentInChildren<Text>()?.text;
    }

    void show()
    {
        output.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        output.WriteLine("buttons: " + string.Join(", ", Object.FindObjectsOfType<Button>().Select(b => label(b) == null ? b.gameObject.name : b.gameObject.name + " (" + label(b) + ")")));
        // Text directly under a button is left out, since the button line already shows it as a
        // label.
        foreach (Text text in Object.FindObjectsOfType<Text>().Where(t => t.transform.parent?.gameObject.GetComponent<Button>() == null))
        {
            output.WriteLine(text.gameObject.name + ": " + text.text);
        }
        foreach (InputField field in Object.FindObjectsOfType<InputField>())
        {
            output.WriteLine(field.gameObject.name + ": [" + field.text + "]");
        }
        mouseBrush brush = Object.FindObjectOfType<mouseBrush>();
        Tilemap tilemap = Object.FindObjectOfType<Tilemap>();
        if (brush == null || tilemap == null)
        {
            return;
        }
        output.WriteLine("power: " + brush.colorPower + ", bar " + brush.colorBar.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
        // Mountains print as '^' whether painted black or in mountainColor; other colours get
        // letters in the order they are first seen.
        Dictionary<Color, char> keys = new Dictionary<Color, char> { [Color.white] = '.', [Color.gray] = ':', [scenes.mountainColor] = '^', [Color.black] = '^' };
        HashSet<Color> shown = new HashSet<Color>();
        BoundsInt bounds = tilemap.cellBounds;
        for (int y = bounds.position.y + bounds.size.y - 1; y >= bounds.position.y; y--)
        {
            char[] row = new char[bounds.size.x];
            for (int x = 0; x < row.Length; x++)
            {
                Color color = tilemap.GetColor(new Vector3Int(bounds.position.x + x, y, 0));
                shown.Add(color);
                if (!keys.TryGetValue(color, out row[x]))
                {
                    // Letters start after the four fixed keys: the first new colour arrives with
                    // Count 4 and gets 'A', the next one 'B'.
                    row[x] = keys[color] = (char)('A' + keys.Count - 4);
                }
            }
            output.WriteLine(new string(row));
        }
        TilemapManager tileMan = Object.FindObjectOfType<TilemapManager>();
        foreach (KeyValuePair<Color, char> key in keys.Where(k => shown.Contains(k.Key)))
        {
            int nation = tileMan.kingdomColors.IndexOf(key.Key);
            int origin = tileMan.originColors.IndexOf(key.Key);
            // Index 0 is unowned land and -1 means not found, so only real nations or origins are
            // named; other colours fall back to terrain words.
            string name = nation > 0 ? tileMan.kingdomNames[nation] : origin > 0 ? tileMan.originNames[origin] : key.Value == '.' ? "flat" : key.Value == ':' ? "hills" : key.Value == '^' ? "mountains" : "";
            output.WriteLine(key.Value + " " + name + " (" + key.Key.r.ToString("0.##", CultureInfo.InvariantCulture) + ", " + key.Key.g.ToString("0.##", CultureInfo.InvariantCulture) + ", " + key.Key.b.ToString("0.##", CultureInfo.InvariantCulture) + ")");
        }
    }
}
