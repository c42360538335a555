using UnityEngine;

public class gridSpawner : MonoBehaviour
{
    public int width = 10;
    public int height = 10;
    public Color defaultColor = Color.white;

    private Color[,] tileColors;
    private SpriteRenderer gridSpriteRenderer;

    private void Start()
    {
        tileColors = new Color[width, height];

        // Initialize with default color.
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                tileColors[x, y] = defaultColor;
            }
        }

        // Create and configure the sprite renderer.
        gridSpriteRenderer = gameObject.AddComponent<SpriteRenderer>();
        UpdateGridSprite();
    }

    // Dynamically generate the grid sprite with per-tile colors.
    public void UpdateGridSprite()
    {
        // Rebuilds the whole texture on every call, so each SetTileColor costs width × height
        // pixel writes.
        Texture2D texture = new Texture2D(width, height);

        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                texture.SetPixel(x, y, tileColors[x, y]);
            }
        }

        texture.Apply();

        // Release the previous sprite and its texture before replacing them.
        if (gridSpriteRenderer.sprite != null)
        {
            Destroy(gridSpriteRenderer.sprite.texture);
            Destroy(gridSpriteRenderer.sprite);
        }

        // Create a sprite from the texture and assign it to the sprite renderer.
        gridSpriteRenderer.sprite = Sprite.Create(texture, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));

        // Manually scale the grid sprite.
        gridSpriteRenderer.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    // Change the color of a specific tile.
    public void SetTileColor(int x, int y, Color color)
    {
        // Out-of-range coordinates are ignored, with no error and no redraw.
        if (x >= 0 && x < width && y >= 0 && y < height)
        {
            tileColors[x, y] = color;
            UpdateGridSprite();
        }
    }
}
