/*
 * Builds each scene in code by creating named objects, adding the game's behaviours and assigning
 * their fields. register maps the menu name and every map name to a builder. All maps share
 * mapScene, so they differ only in scene name. Objects made inactive, such as the prefabs holder,
 * stay out of FindObjectsOfType because their activeInHierarchy is false, which keeps templates
 * from showing up as live UI.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scenes in code, wired as the Unity scenes wire the scripts. There is no art:
/// every map is the same placeholder of flat land, a band of hills and a block of mountains.
/// </summary>
public static class scenes
{
    /// <summary>
    /// Cell counts used both for painting the tilemap and for the gridSpawner size.
    /// </summary>
    public const int mapWidth = 48;
    public const int mapHeight = 32;
    /// <summary>
    /// Carried by the mountColor object, while map tiles for mountains are painted black.
    /// </summary>
    public static readonly Color mountainColor = new Color(0.6f, 0.4f, 0.2f);
    public static readonly string[] maps = { "Mediterranean", "British Isles", "Caribbean", "Asia", "Middle East" };
    /// <summary>
    /// Colours offered by every color picker, each as one labelled swatch button.
    /// </summary>
    static readonly (string name, Color color)[] swatches =
    {
        ("red", new Color(0.9f, 0.1f, 0.1f)),
        ("blue", new Color(0.1f, 0.2f, 0.9f)),
        ("green", new Color(0.1f, 0.7f, 0.2f)),
        ("yellow", new Color(0.9f, 0.8f, 0.1f)),
        ("purple", new Color(0.5f, 0.1f, 0.6f)),
        ("orange", new Color(1f, 0.5f, 0f)),
    };

    public static void register()
    {
        SceneManager.AddScene("Main Menu", mainMenu);
        foreach (string map in maps)
        {
            SceneManager.AddScene(map, mapScene);
        }
    }

    static void mainMenu()
    {
        // An inactive holder for templates, so the load button prefab never counts as an active
        // button.
        GameObject prefabs = make("prefabs", null, false);
        GameObject canvas = make("Canvas", null);
        menuButtons menu = canvas.AddComponent<menuButtons>();
        // Only the main panel starts active; the new and load panels and everything under them
        // stay hidden from lookups.
        menu.mainMenuPanel = make("mainMenuPanel", canvas.transform);
        menu.newGamePanel = make("newGamePanel", canvas.transform, false);
        menu.loadGamePanel = make("loadGamePanel", canvas.transform, false);
        button("newGame", menu.mainMenuPanel.transform, menu.newGame);
        button("loadGames", menu.mainMenuPanel.transform, menu.loadGames);
        button("Exit", menu.mainMenuPanel.transform, menu.Exit);
        button("loadMedi", menu.newGamePanel.transform, menu.loadMedi);
        button("loadBrit", menu.newGamePanel.transform, menu.loadBrit);
        button("loadCar", menu.newGamePanel.transform, menu.loadCar);
        button("loadAsia", menu.newGamePanel.transform, menu.loadAsia);
        button("loadMidE", menu.newGamePanel.transform, menu.loadMidE);
        button("Back", menu.newGamePanel.transform, menu.Back);
        // Builds the save list under the hidden load panel, with its template kept in prefabs.
        loadList(menu.loadGamePanel, prefabs.transform);
        button("Back", menu.loadGamePanel.transform, menu.Back);
    }

    static void mapScene()
    {
        GameObject prefabs = make("prefabs", null, false);
        Camera camera = make("Main Camera", null).AddComponent<Camera>();
        Tilemap tilemap = make("Tilemap", null).AddComponent<Tilemap>();
        // Hills fill columns 18 to 21 at every height, and mountains fill columns 32 to 39 in rows
        // 8 to 23. So (20, 0) is gray, (35, 10) black and (35, 5) white.
        for (int x = 0; x < mapWidth; x++)
        {
            for (int y = 0; y < mapHeight; y++)
            {
                bool hills = x >= 18 && x < 22;
                bool mountains = x >= 32 && x < 40 && y >= 8 && y < 24;
                tilemap.SetTile(new Vector3Int(x, y, 0), mountains ? Color.black : hills ? Color.gray : Color.white);
            }
        }
        // The grid gets the same size as the painted tilemap.
        gridSpawner grid = make("grid", null).AddComponent<gridSpawner>();
        grid.width = mapWidth;
        grid.height = mapHeight;

        GameObject mount = make("mountColor", null);
        mount.AddComponent<SpriteRenderer>().color = mountainColor;
        TilemapManager tileMan = make("TilemapManager", null).AddComponent<TilemapManager>();
        GameObject cursor = make("Brush", null);
        cursor.AddComponent<SpriteRenderer>();
        mouseBrush brush = cursor.AddComponent<mouseBrush>();
        // The manager, brush, card and save data hold references to each other, all assigned
        // below.
        drawCard card = make("Card", null).AddComponent<drawCard>();

        // Index 0 of every list stands for unowned land.
        tileMan.tilemap = tilemap;
        tileMan.brush = brush;
        tileMan.card = card;
        tileMan.mountColor = mount;
        tileMan.kingdomNames = new List<string> { "Unowned" };
        tileMan.kingdomColors = new List<Color> { Color.white };
        tileMan.originNames = new List<string> { "Unowned" };
        tileMan.originColors = new List<Color> { Color.white };
        tileMan.leaderNames = new List<string> { "" };
        tileMan.leaderTraits = new List<string> { "" };
        tileMan.terrainTraits = new List<string> { "" };

        GameObject canvas = make("Canvas", null);
        tileMan.modeText = text("modeText", canvas.transform, "");
        card.cardText = text("cardText", canvas.transform, "NEW NATION");
        card.turnText = text("turnText", canvas.transform, "");
        // The brush's power bar is an Image, and show prints its fillAmount.
        brush.colorBar = make("colorBar", canvas.transform).AddComponent<Image>();
        button("Draw", canvas.transform, card.Draw);
        button("politicalMode", canvas.transform, tileMan.politicalMode);
        button("originMode", canvas.transform, tileMan.originMode);
        button("smallBrush", canvas.transform, brush.smallBrush);
        button("mediumBrush", canvas.transform, brush.mediumBrush);
        button("bigBrush", canvas.transform, brush.bigBrush);

        brush.cam = camera;
        brush.tilemap = tilemap;
        brush.tileMan = tileMan;
        brush.card = card;
        // The brush starts at its normal power limit.
        brush.maxPower = brush.normalPower;
        // The inspector and its children start inactive, so its buttons and fields are absent from
        // lookups until it is activated.
        GameObject inspector = make("inspector", canvas.transform, false);
        brush.inspectorObject = inspector;
        brush.inspectorName = text("inspectorName", inspector.transform, "");
        brush.inspectorOrigin = text("inspectorOrigin", inspector.transform, "");
        brush.inspectorLeader = text("inspectorLeader", inspector.transform, "");
        brush.tileCountInspector = text("tileCountInspector", inspector.transform, "");
        brush.traitText = text("traitText", inspector.transform, "");
        brush.inspectorColor = new[] { make("nationSwatch", inspector.transform).AddComponent<Image>(), make("borderSwatch", inspector.transform).AddComponent<Image>() };
        // Each edit field calls its brush method when editing ends; both fields start hidden.
        brush.editNameInput = input("editNameInput", inspector.transform, brush.editNationNameInput);
        brush.editLeaderInput = input("editLeaderInput", inspector.transform, brush.editLeaderNameInput);
        brush.editNameInput.gameObject.SetActive(false);
        brush.editLeaderInput.gameObject.SetActive(false);
        button("selectNation", inspector.transform, brush.selectNation);
        // The unite button's object is stored on the brush and starts hidden.
        brush.uniteButton = button("uniteNations", inspector.transform, brush.uniteNations).gameObject;
        brush.uniteButton.SetActive(false);
        button("editNationNameButton", inspector.transform, brush.editNationNameButton);
        button("editLeaderButton", inspector.transform, brush.editLeaderButton);
        button("editColorButton", inspector.transform, brush.editColorButton);
        brush.colorEditor = make("colorEditor", inspector.transform, false);
        // The brush and the new-nation card each get their own picker with the full set of
        // swatches.
        brush.colPic = picker(brush.colorEditor.transform);

        // A map starts on the new-nation card, its popup shown.
        card.brush = brush;
        card.tileMap = tileMan;
        card.cardNum = 10;
        // The new-nation popup starts active, with a name field that has no submit callback.
        card.NewNationInput = make("NewNationInput", canvas.transform);
        card.inputName = input("inputName", card.NewNationInput.transform, null);
        card.colPic = picker(card.NewNationInput.transform);
        button("NewNation", card.NewNationInput.transform, card.NewNation);

        // Pause menu: the inactive exitObject hides every submenu below it, and within it only
        // exitMenu is active.
        escButtons esc = make("pause", canvas.transform).AddComponent<escButtons>();
        esc.exitObject = make("exitObject", canvas.transform, false);
        esc.exitMenu = make("exitMenu", esc.exitObject.transform);
        esc.saveMenu = make("saveMenu", esc.exitObject.transform, false);
        esc.loadMenu = make("loadMenu", esc.exitObject.transform, false);
        button("Resume", esc.exitMenu.transform, esc.Resume);
        button("Save", esc.exitMenu.transform, esc.Save);
        button("Load", esc.exitMenu.transform, esc.Load);
        button("MainMenu", esc.exitMenu.transform, esc.MainMenu);
        button("Exit", esc.exitMenu.transform, esc.Exit);
        // saveData's Awake lists the save files through savePanel and saveText, so these must be
        // set before it runs.
        saveData save = esc.saveMenu.AddComponent<saveData>();
        save.tilemapManager = tileMan;
        save.card = card;
        save.brush = brush;
        save.saveName = input("saveName", esc.saveMenu.transform, null);
        save.savePanel = make("savePanel", esc.saveMenu.transform).transform;
        // A template cloned once per save file; its Text sits on the template itself, where
        // GetComponentInChildren finds it.
        save.saveText = make("saveText", prefabs.transform);
        save.saveText.AddComponent<Text>();
        button("SaveGame", esc.saveMenu.transform, save.SaveGame);
        button("Back", esc.saveMenu.transform, esc.Back);
        // The pause menu reuses the same save-list builder as the main menu.
        esc.load = loadList(esc.loadMenu, prefabs.transform);
        button("Back", esc.loadMenu.transform, esc.Back);
    }

    // The list of saves, each a button made from a prefab that holds a label.
    static loadData loadList(GameObject menu, Transform prefabs)
    {
        // Returns the loadData so the pause menu can keep a reference to it.
        loadData load = menu.AddComponent<loadData>();
        load.loadPanel = make("loadPanel", menu.transform).transform;
        // A template button under the inactive prefabs holder, with a child Text as its label.
        load.loadButton = make("loadButton", prefabs);
        load.loadButton.AddComponent<Button>();
        text("label", load.loadButton.transform, "");
        return load;
    }

    /// <summary>
    /// Each swatch button copies its Image colour into the picker's currColor.
    /// </summary>
    static colorPicker picker(Transform parent)
    {
        colorPicker picker = make("colorPicker", parent).AddComponent<colorPicker>();
        foreach ((string name, Color color) in swatches)
        {
            // Made with no listener; the listener added below passes this swatch's own image.
            Button swatch = button("pickColor", picker.transform, null);
            Image image = swatch.gameObject.AddComponent<Image>();
            image.color = color;
            // image is declared inside the loop, so each listener keeps its own swatch.
            swatch.onClick.AddListener(() => picker.pickColor(image));
            text("label", swatch.transform, name);
        }
        return picker;
    }

    /// <summary>
    /// The parent is set before activity; an inactive object or ancestor hides its whole subtree
    /// from lookups.
    /// </summary>
    static GameObject make(string name, Transform parent, bool active = true)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent;
        made.SetActive(active);
        return made;
    }

    static Button button(string name, Transform parent, Action onClick)
    {
        Button made = make(name, parent).AddComponent<Button>();
        // A null action leaves the button without listeners, for callers that add their own.
        if (onClick != null)
        {
            made.onClick.AddListener(onClick);
        }
        return made;
    }

    static Text text(string name, Transform parent, string value)
    {
        Text made = make(name, parent).AddComponent<Text>();
        made.text = value;
        return made;
    }

    static InputField input(string name, Transform parent, Action onSubmit)
    {
        InputField made = make(name, parent).AddComponent<InputField>();
        if (onSubmit != null)
        {
            // The typed text is dropped, and the callback gets no argument.
            made.onEndEdit.AddListener(typed => onSubmit());
        }
        return made;
    }
}
