// Stand-in for Unity's UnityEngine.Tilemaps. Unity is not on these machines: a tile map here is a
// coloured cell for each laid tile, one cell a world unit, with nothing drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Tilemaps
{
    public class Tilemap : Component
    {
        readonly Dictionary<Vector3Int, Color> tiles = new Dictionary<Vector3Int, Color>();

        public BoundsInt cellBounds
        {
            get
            {
                if (tiles.Count == 0)
                {
                    return new BoundsInt();
                }
                Vector3Int min = new Vector3Int(tiles.Keys.Min(p => p.x), tiles.Keys.Min(p => p.y), tiles.Keys.Min(p => p.z));
                Vector3Int max = new Vector3Int(tiles.Keys.Max(p => p.x), tiles.Keys.Max(p => p.y), tiles.Keys.Max(p => p.z));
                return new BoundsInt { position = min, size = new Vector3Int(max.x - min.x + 1, max.y - min.y + 1, max.z - min.z + 1) };
            }
        }

        // Lays a tile of the given colour (in Unity, a tile asset placed in the editor).
        public void SetTile(Vector3Int position, Color color)
        {
            tiles[position] = color;
        }

        public bool HasTile(Vector3Int position)
        {
            return tiles.ContainsKey(position);
        }

        public Color GetColor(Vector3Int position)
        {
            return tiles.TryGetValue(position, out Color color) ? color : Color.white;
        }

        public void SetColor(Vector3Int position, Color color)
        {
            if (tiles.ContainsKey(position))
            {
                tiles[position] = color;
            }
        }

        public Vector3Int WorldToCell(Vector3 position)
        {
            return new Vector3Int(Mathf.FloorToInt(position.x), Mathf.FloorToInt(position.y), 0);
        }

        public Vector3 GetCellCenterWorld(Vector3Int position)
        {
            return new Vector3(position.x + 0.5f, position.y + 0.5f, 0f);
        }
    }
}
