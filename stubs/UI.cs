// Stand-in for Unity: the UI, TextMeshPro, tilemap and 2D light types the scripts call.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Tilemaps;

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// Unity's Slider clamps value to its range; this stub stores any number.
        /// </summary>
        public float value;
    }

    public class Image : Behaviour
    {
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.Rendering.Universal
{
    public class Light2D : Behaviour
    {
        public Color color = new Color(1, 1, 1);
    }
}

namespace UnityEngine.Tilemaps
{
    public class TileBase : ScriptableObject
    {
    }

    /// <summary>
    /// Tiles kept by cell; cellBounds covers the cells in use.
    /// </summary>
    public class Tilemap : Component
    {
        readonly Dictionary<Vector3Int, TileBase> cells = new Dictionary<Vector3Int, TileBase>();

        /// <summary>
        /// Worked out from the tiles present, so it shrinks when tiles are removed, whereas Unity's
        /// cellBounds shrinks only after CompressBounds.
        /// </summary>
        public BoundsInt cellBounds
        {
            get
            {
                if (cells.Count == 0)
                {
                    return new BoundsInt();
                }
                var min = new Vector3Int(cells.Keys.Min(c => c.x), cells.Keys.Min(c => c.y), cells.Keys.Min(c => c.z));
                var max = new Vector3Int(cells.Keys.Max(c => c.x), cells.Keys.Max(c => c.y), cells.Keys.Max(c => c.z));
                return new BoundsInt(min, new Vector3Int(max.x - min.x + 1, max.y - min.y + 1, max.z - min.z + 1));
            }
        }

        public TileBase GetTile(Vector3Int cell) => cells.TryGetValue(cell, out TileBase tile) ? tile : null;

        public void SetTile(Vector3Int cell, TileBase tile)
        {
            if (tile == null)
            {
                cells.Remove(cell);
            }
            else
            {
                cells[cell] = tile;
            }
        }

        /// <summary>
        /// The block's tiles, x fastest, then y, then z; empty cells are null.
        /// </summary>
        public TileBase[] GetTilesBlock(BoundsInt bounds)
        {
            var tiles = new TileBase[bounds.size.x * bounds.size.y * bounds.size.z];
            for (int z = 0; z < bounds.size.z; z++)
            {
                for (int y = 0; y < bounds.size.y; y++)
                {
                    for (int x = 0; x < bounds.size.x; x++)
                    {
                        var cell = new Vector3Int(bounds.position.x + x, bounds.position.y + y, bounds.position.z + z);
                        tiles[x + bounds.size.x * (y + bounds.size.y * z)] = GetTile(cell);
                    }
                }
            }
            return tiles;
        }

        /// <summary>
        /// Puts newTile in every cell that holds changeTile.
        /// </summary>
        public void SwapTile(TileBase changeTile, TileBase newTile)
        {
            foreach (Vector3Int cell in cells.Where(c => c.Value == changeTile).Select(c => c.Key).ToList())
            {
                SetTile(cell, newTile);
            }
        }
    }
}
