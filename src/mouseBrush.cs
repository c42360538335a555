/*
 * Drives the brush the player paints kingdoms with, plus the inspector panel for a clicked
 * kingdom. Update keeps the cursor on the mouse, tints it and the power bar with the selected
 * kingdom's color, and manages the power limits. The colorBrush and SplitNation coroutines spend
 * colorPower to hand tiles to selectedNation through tileMan.SetTile. When power runs out they set
 * card.nextTurn and start inspectNation, which loads a clicked tile's kingdom into the inspector.
 * The button methods then act on pickedNation and pickedLeader as that coroutine last set them.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

public class mouseBrush : MonoBehaviour
{
    /// <summary>
    /// Kingdom the brush paints with. 0 means none, which Update turns into nationSelected being
    /// false.
    /// </summary>
    public int selectedNation;
    public int selectedOrigin;
    public int selectedLeader;
    /// <summary>
    /// Origin of the kingdom chosen in selectNation. It is passed to UniteKingdoms and then reset
    /// to 0.
    /// </summary>
    public int unitingOrigin;
    /// <summary>
    /// Leader index from the last inspected tile. It is written to painted tiles and edited by the
    /// leader buttons.
    /// </summary>
    public int pickedLeader;
    /// <summary>
    /// Kingdom of the last inspected owned tile. The name, color and unite actions all work on this
    /// index.
    /// </summary>
    public int pickedNation = 1;

    /// <summary>
    /// Value maxPower falls back to once colorPower is used up.
    /// </summary>
    public float normalPower = 1000f;
    /// <summary>
    /// Budget the brush coroutines spend per claimed tile. Painting stops once it reaches 0.
    /// </summary>
    public float colorPower;
    /// <summary>
    /// Denominator for the power bar. It only grows to match a larger colorPower and resets to
    /// normalPower when power is spent.
    /// </summary>
    public float maxPower;

    /// <summary>
    /// Update rewrites this from selectedNation every frame, so a direct assignment lasts only
    /// until the next Update.
    /// </summary>
    public bool nationSelected = false;

    /// <summary>
    /// Shared turn state: nextTurn false allows painting, and nextTurn true allows inspecting.
    /// </summary>
    public drawCard card;
    public Image colorBar;
    public Vector3 mousePos;

    public Tilemap tilemap;
    public TilemapManager tileMan;
    public Camera cam;
    public Vector3 mouseWorldPos;
    public Vector3Int tilePos;

    /// <summary>
    /// Diameter of the round brush in tiles. Example: 5 scans offsets -2 to 2 and keeps those
    /// within 2.5 of the center.
    /// </summary>
    public float brushSize = 1; //parameter for brush size

    /// <summary>
    /// Kingdom whose tiles SplitNation may take. Other tiles under the brush are left alone.
    /// </summary>
    public int splitNation;

    public bool isUniting = false;

    public Image[] inspectorColor;
    public Text inspectorName;
    public Text inspectorOrigin;
    public Text tileCountInspector;
    public Text inspectorLeader;
    public GameObject inspectorObject;
    public int tileCount;
    public Text traitText;

    public GameObject uniteButton;

    public InputField editNameInput;
    public InputField editLeaderInput;
    public GameObject colorEditor;
    public colorPicker colPic;
    /// <summary>
    /// Each edit button press flips one of these flags. The edit is applied when the flag flips
    /// back to false.
    /// </summary>
    public bool isEditingName = false;
    public bool isEditingLeader = false;
    public bool isEditingColor = false;

    private void Start()
    {
        
    }
    void Update()
    {
        // Cell under the mouse is kept in tilePos so inspectNation can read it without converting
        // again.
        mouseWorldPos = cam.ScreenToWorldPoint(Input.mousePosition);
        tilePos = tilemap.WorldToCell(mouseWorldPos);
        Vector3 snappedPos = tilemap.GetCellCenterWorld(tilePos);
        transform.position = snappedPos;

        // Index 0 is read here when no kingdom is selected, so kingdomColors needs an entry for 0.
        gameObject.GetComponent<SpriteRenderer>().color = tileMan.kingdomColors[selectedNation];

        // Fill is the share of power left. For example, 250 of 1000 fills a quarter of the bar.
        colorBar.fillAmount = colorPower / maxPower;
        mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePos.z = 0;
        transform.position = mousePos;

        colorBar.color = tileMan.kingdomColors[selectedNation];

        // A power gain above the current maximum raises the maximum, so the bar shows full rather
        // than over-full.
        if (colorPower > maxPower)
        {
            maxPower = colorPower;
        }
        // The brush can push power below zero. This clamps it back to 0 and restores the default
        // maximum for the next bar.
        if (colorPower <= 0)
        {
            colorPower = 0;
            maxPower = normalPower;
        }
        if(selectedNation > 0)
        {
            nationSelected = true;
        }
        else
        {
            nationSelected = false;
        }
    }
    /// <summary>
    /// Runs once per frame while the left button is held, painting the round brush area for
    /// selectedNation until colorPower is spent. Each tile that changes owner costs a claim term
    /// set by the leader trait plus a terrain term set by the terrain trait.
    /// </summary>
    public System.Collections.IEnumerator colorBrush() //color your designated nation of choice
    {
        // Cost of the tile being painted. It is kept negative and added to colorPower.
        float totalCost = 0f;
        while (true)
        {
            // Check if the pointer is over a UI element
            if (EventSystem.current.IsPointerOverGameObject())
            {
                // While the pointer is over UI, nothing is painted and the power check is skipped,
                // so clicks on buttons never paint the map.
                yield return null;
            }
            else
            {
                print("DRAWING");
                // Power is checked once per frame, before the whole brush area is painted, so the
                // last stroke can take power below zero. Painting also needs an open turn
                // (nextTurn false) and a selected kingdom.
                if (Input.GetMouseButton(0) && colorPower > 0 && card.nextTurn == false && nationSelected == true)
                {
                    Vector3 mouseWPos = cam.ScreenToWorldPoint(Input.mousePosition);
                    Vector3Int centralTile = tilemap.WorldToCell(mouseWPos);

                    // Iterate through tiles within the brush area
                    for (int x = -Mathf.FloorToInt(brushSize / 2); x <= Mathf.FloorToInt(brushSize / 2); x++)
                    {
                        // The square scan runs from -floor(size/2) to +floor(size/2). Size 1 gives
                        // only the center cell.
                        for (int y = -Mathf.FloorToInt(brushSize / 2); y <= Mathf.FloorToInt(brushSize / 2); y++)
                        {
                            // The square is trimmed to a circle of radius size/2. With size 5,
                            // offset (2,1) lies 2.24 from the center and is painted, while (2,2)
                            // lies 2.83 away and is skipped, leaving 21 cells.
                            Vector3Int paintTilePos = new Vector3Int(centralTile.x + x, centralTile.y + y, centralTile.z);

                            // Check for circular brush shape
                            if (Mathf.Sqrt(x * x + y * y) <= brushSize / 2)
                            {
                                // Apply color and origin to the tile using tileDataDict
                                if (tilemap.HasTile(paintTilePos) && tileMan.tileDataDict.TryGetValue(paintTilePos, out TileData tileData))
                                {
                                    // Tiles the kingdom already owns are skipped and cost nothing,
                                    // so sweeping over owned land spends no power.
                                    if (selectedNation != tileData.kingdomIndex)
                                    {
                                        totalCost = 0; // Reset total cost for this tile

                                        // Cost of claiming unowned land
                                        if (tileData.kingdomIndex == 0)
                                        {
                                            // Cost of claiming unowned land by leader trait:
                                            // Expansionist 0, Isolationist 2, and Conqueror,
                                            // Peaceful or Average 1. Any other trait string adds
                                            // nothing.
                                            if(tileMan.leaderTraits[selectedNation] == "Expansionist")
                                            {
                                                totalCost -= 0;
                                            }
                                            if(tileMan.leaderTraits[selectedNation] == "Isolationist")
                                            {
                                                totalCost -= 2;
                                            }
                                            if(tileMan.leaderTraits[selectedNation] == "Conqueror" ||
                                               tileMan.leaderTraits[selectedNation] == "Peaceful" ||
                                               tileMan.leaderTraits[selectedNation] == "Average")
                                            {
                                                totalCost -= 1;
                                            }
                                        }


                                        // Cost of claiming land owned by another kingdom
                                        if(tileData.kingdomIndex > 0)
                                        {
                                            // Cost of taking another kingdom's tile: Conqueror 1,
                                            // Peaceful 4, and Expansionist, Isolationist or
                                            // Average 3.
                                            if (tileMan.leaderTraits[selectedNation] == "Conqueror")
                                            {
                                                totalCost -= 1;
                                            }
                                            if (tileMan.leaderTraits[selectedNation] == "Peaceful")
                                            {
                                                totalCost -= 4;
                                            }
                                            if (tileMan.leaderTraits[selectedNation] == "Expansionist" ||
                                                tileMan.leaderTraits[selectedNation] == "Isolationist" ||
                                                tileMan.leaderTraits[selectedNation] == "Average")
                                            {
                                                totalCost -= 3;
                                            }

                                        }

                                        // Apply terrain cost
                                        if(tileData.terrainIndex == 0)
                                        {
                                            // Terrain cost is added on top of the claim cost. For
                                            // terrainIndex 0, 1 and 2, Flatlander pays 1, 2, 3,
                                            // Hill Dweller pays 2, 1, 2, and Mountaineer pays 3,
                                            // 2, 1. Other indexes or traits add nothing.
                                            if(tileMan.terrainTraits[selectedNation]=="Flatlander")
                                            {
                                                totalCost -= 1;
                                            }
                                            if(tileMan.terrainTraits[selectedNation]=="Hill Dweller")
                                            {
                                                totalCost -= 2;
                                            }
                                            if(tileMan.terrainTraits[selectedNation]=="Mountaineer")
                                            {
                                                totalCost -= 3;
                                            }
                                        }
                                        if (tileData.terrainIndex == 1)
                                        {
                                            if (tileMan.terrainTraits[selectedNation] == "Flatlander")
                                            {
                                                totalCost -= 2;
                                            }
                                            if (tileMan.terrainTraits[selectedNation] == "Hill Dweller")
                                            {
                                                totalCost -= 1;
                                            }
                                            if (tileMan.terrainTraits[selectedNation] == "Mountaineer")
                                            {
                                                totalCost -= 2;
                                            }
                                        }
                                        // Example: a Peaceful Mountaineer taking another kingdom's
                                        // tile with terrainIndex 2 pays 4 + 1, so colorPower drops
                                        // by 5.
                                        if (tileData.terrainIndex == 2)
                                        {
                                            if (tileMan.terrainTraits[selectedNation] == "Flatlander")
                                            {
                                                totalCost -= 3;
                                            }
                                            if (tileMan.terrainTraits[selectedNation] == "Hill Dweller")
                                            {
                                                totalCost -= 2;
                                            }
                                            if (tileMan.terrainTraits[selectedNation] == "Mountaineer")
                                            {
                                                totalCost -= 1;
                                            }
                                        }

                                        // Deduct total cost from colorPower
                                        colorPower += totalCost;

                                        // Team passes their custom kingdom and origin index to the tile being colored
                                        tileMan.SetTile(paintTilePos, selectedNation, selectedOrigin, pickedLeader);
                                    }
                                }
                            }
                        }
                    }
                }
                // Ends the turn once power is spent: it clears the selection, hands over to
                // inspectNation and exits this coroutine.
                if (colorPower <= 0)
                {
                    // Setting nextTurn to true stops both brushes from painting and lets
                    // inspectNation accept clicks.
                    card.nextTurn = true;
                    nationSelected = false;
                    selectedNation = 0;
                    StartCoroutine(inspectNation());
                    StopCoroutine(colorBrush());
                    yield break;
                }
                yield return null;
            }
        }
    }
    /// <summary>
    /// Uses the same frame loop and round brush as colorBrush. Only tiles owned by splitNation
    /// change hands, each at a flat cost of 1 regardless of traits or terrain.
    /// </summary>
    public System.Collections.IEnumerator SplitNation() //take territory from the nation being split
    {
        while (true)
        {
            // Check if the pointer is over a UI element
            if (EventSystem.current.IsPointerOverGameObject())
            {
                yield return null;
            }
            else
            {
                print("SPLITTING");
                // Power is checked once per frame here too, so a stroke can take more tiles than
                // the power left.
                if (Input.GetMouseButton(0) && colorPower > 0 && card.nextTurn == false && nationSelected == true)
                {
                    Vector3 mouseWPos = cam.ScreenToWorldPoint(Input.mousePosition);
                    Vector3Int centralTile = tilemap.WorldToCell(mouseWPos);

                    // Iterate through tiles within the brush area
                    for (int x = -Mathf.FloorToInt(brushSize / 2); x <= Mathf.FloorToInt(brushSize / 2); x++)
                    {
                        for (int y = -Mathf.FloorToInt(brushSize / 2); y <= Mathf.FloorToInt(brushSize / 2); y++)
                        {
                            Vector3Int paintTilePos = new Vector3Int(centralTile.x + x, centralTile.y + y, centralTile.z);

                            // Check for circular brush shape
                            if (Mathf.Sqrt(x * x + y * y) <= brushSize / 2)
                            {
                                // Apply color and origin to the tile using tileDataDict
                                if (tilemap.HasTile(paintTilePos) && tileMan.tileDataDict.TryGetValue(paintTilePos, out TileData tileData))
                                {
                                    // Tiles of any other kingdom, unowned ones included, stay
                                    // untouched and cost nothing.
                                    if (splitNation == tileData.kingdomIndex)
                                    {
                                        // Team passes their custom kingdom and origin index to the tile being colored
                                        tileMan.SetTile(paintTilePos, selectedNation, selectedOrigin, pickedLeader);
                                        colorPower -= 1;
                                    }

                                }
                            }
                        }
                    }
                }
                if (colorPower <= 0)
                {
                    card.nextTurn = true;
                    nationSelected = false;
                    selectedNation = 0;
                    StartCoroutine(inspectNation());
                    StopCoroutine(SplitNation());
                    yield break;
                }
                yield return null;
            }
        }
    }
    /// <summary>
    /// After a turn ends, waits for clicks and loads the clicked kingdom into the inspector.
    /// Nothing inside the loop exits it.
    /// </summary>
    public System.Collections.IEnumerator inspectNation() //once player has done their turn, they can select a nation to inspect
    {
        while (true)
        {
            // Check if the pointer is over a UI element
            if (EventSystem.current.IsPointerOverGameObject())
            {
                yield return null;
            }
            else
            {
                print("SELECTING");
                // Reads tilePos from Update. GetMouseButtonDown fires once per press rather than
                // on every held frame.
                if (Input.GetMouseButtonDown(0) && card.nextTurn == true && tilemap.HasTile(tilePos) && tileMan.tileDataDict.TryGetValue(tilePos, out TileData tileData))
                {
                    if (tileData.kingdomIndex != 0)
                    {
                        // Stores the clicked tile's kingdom, origin and leader so the button
                        // methods below act on them.
                        pickedNation = tileData.kingdomIndex;
                        selectedOrigin = tileData.originIndex;
                        pickedLeader = tileData.leaderIndex;
                        selectedLeader = selectedNation;
                        inspectorObject.SetActive(true);
                        tileCount = tileMan.GetTileCountForKingdom(pickedNation);
                        tileCountInspector.text = "Land Area: " + tileCount;

                        // Swatches take the tile's own color at 0.8 alpha.
                        Color newColor = tileData.tileColor;
                        newColor.a = 0.8f;
                        for (int i = 0; i < inspectorColor.Length; i++)
                        {
                            inspectorColor[i].color = newColor;
                        }

                        inspectorName.text = tileMan.kingdomNames[pickedNation];
                        inspectorOrigin.text = "Origin: " + tileMan.originNames[selectedOrigin];
                        inspectorLeader.text = "Leader: " + tileMan.leaderNames[pickedLeader];
                        // Traits are looked up by kingdom index, while the leader name uses the
                        // tile's leader index.
                        traitText.text = "Traits: " + tileMan.leaderTraits[pickedNation] + ", " + tileMan.terrainTraits[pickedNation];
                    }
                    else
                    {
                        // Clicking unowned land closes the inspector and drops any name edit in
                        // progress without saving it.
                        inspectorObject.SetActive(false);
                        inspectorName.gameObject.SetActive(true);
                        editNameInput.gameObject.SetActive(false);
                        editNameInput.text = null;
                        isEditingName = false;
                    }
                }
                yield return null;
            }
        }
    }
    /// <summary>
    /// Makes the inspected kingdom the one the brush paints with, and keeps its origin for a later
    /// uniteNations call.
    /// </summary>
    public void selectNation()
    {
        selectedNation = pickedNation;
        unitingOrigin = selectedOrigin;
        nationSelected = true;
        inspectorObject.SetActive(false);
        StopCoroutine(inspectNation());
    }
    public void uniteNations()//where players can unite their nations with another controlled nation of theirs
    {
            // Passes the kingdom chosen earlier in selectNation (selectedNation) and the kingdom
            // inspected since then (pickedNation) to UniteKingdoms, then clears both selection
            // values.
            tileMan.UniteKingdoms(pickedNation, selectedNation, unitingOrigin, selectedLeader);
            inspectorObject.SetActive(false);
            uniteButton.SetActive(false);
            unitingOrigin = 0;
            selectedNation = 0;
            StopCoroutine(inspectNation());
    }
    /// <summary>
    /// The first press shows the input filled with the current name. The second press writes the
    /// typed text into kingdomNames[pickedNation].
    /// </summary>
    public void editNationNameButton()
    {
        isEditingName = !isEditingName;
        if (isEditingName)
        {
            editNameInput.text = tileMan.kingdomNames[pickedNation];
            inspectorName.gameObject.SetActive(false);
            editNameInput.gameObject.SetActive(true);
        }
        else
        {
            inspectorName.gameObject.SetActive(true);
            editNameInput.gameObject.SetActive(false);
            tileMan.kingdomNames[pickedNation] = editNameInput.text;
            inspectorName.text = tileMan.kingdomNames[pickedNation];
            editNameInput.text = null;
        }
    }
    /// <summary>
    /// Same two-press pattern as editNationNameButton, applied to leaderNames[pickedLeader].
    /// </summary>
    public void editLeaderButton()
    {
        isEditingLeader = !isEditingLeader;
        if (isEditingLeader)
        {
            editLeaderInput.text = tileMan.leaderNames[pickedLeader];
            inspectorLeader.gameObject.SetActive(false);
            editLeaderInput.gameObject.SetActive(true);
        }
        else
        {
            inspectorLeader.gameObject.SetActive(true);
            editLeaderInput.gameObject.SetActive(false);
            tileMan.leaderNames[pickedLeader] = editLeaderInput.text;
            inspectorLeader.text = "Leader: " + tileMan.leaderNames[pickedLeader];
            editLeaderInput.text = null;
        }
    }
    /// <summary>
    /// The second press stores colPic.currColor as the kingdom's color, refreshes the swatches and
    /// has tileMan recolor that kingdom's tiles.
    /// </summary>
    public void editColorButton()
    {
        isEditingColor = !isEditingColor;
        if (isEditingColor)
        {
            colorEditor.SetActive(true);
        }
        else
        {
            colorEditor.SetActive(false);
            // Apply new border color
            tileMan.kingdomColors[pickedNation] = colPic.currColor;
            Color newColor = tileMan.kingdomColors[pickedNation];
            newColor.a = 0.8f;
            for (int i = 0; i < inspectorColor.Length; i++)
            {
                inspectorColor[i].color = newColor;
            }
            tileMan.UpdateTileColors(pickedNation, tileMan.kingdomColors[pickedNation]);            
        }
    }
    /// <summary>
    /// Applies the typed name at once and resets isEditingName, so the next button press starts a
    /// new edit instead of committing one.
    /// </summary>
    public void editNationNameInput()
    {
        tileMan.kingdomNames[pickedNation] = editNameInput.text;
        editNameInput.text = null;
        inspectorName.text = tileMan.kingdomNames[pickedNation];
        isEditingName = false;
        inspectorName.gameObject.SetActive(true);
        editNameInput.gameObject.SetActive(false);
    }
    /// <summary>
    /// Leader counterpart of editNationNameInput.
    /// </summary>
    public void editLeaderNameInput()
    {
        tileMan.leaderNames[pickedLeader] = editLeaderInput.text;
        editLeaderInput.text = null;
        inspectorLeader.text = "Leader: " + tileMan.leaderNames[pickedLeader];
        isEditingLeader = false;
        inspectorLeader.gameObject.SetActive(true);
        editLeaderInput.gameObject.SetActive(false);
    }
    /// <summary>
    /// Brush presets: brushSize sets the painted area, and the scale only sizes the cursor sprite.
    /// Sizes 1, 5 and 10 pair with scales 5, 15 and 25.
    /// </summary>
    public void smallBrush()
    {
        brushSize = 1;
        gameObject.transform.localScale = new Vector3(5f, 5f, 1);
    }
    public void mediumBrush()
    {
        brushSize = 5;
        gameObject.transform.localScale = new Vector3(15f, 15f, 1);
    }
    public void bigBrush()
    {
        brushSize = 10;
        gameObject.transform.localScale = new Vector3(25f, 25f, 1);
    }
}
