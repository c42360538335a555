// Stand-in for Unity's camera, sprite and texture classes. Unity is not on these machines, and
// nothing is drawn: the pixels and colours are kept for whoever reads them.
namespace UnityEngine
{
    // One screen unit is one world unit, offset by the camera's position.
    public class Camera : Component
    {
        public static Camera main
        {
            get { return Object.FindObjectOfType<Camera>(); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 origin = transform.position;
            return new Vector3(position.x + origin.x, position.y + origin.y, position.z + origin.z);
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect };
        }
    }

    public class Texture2D : Object
    {
        public readonly int width;
        public readonly int height;
        readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color)
        {
            pixels[y * width + x] = color;
        }

        public Color GetPixel(int x, int y)
        {
            return pixels[y * width + x];
        }

        // Unity uploads the pixels to the graphics card here; there is none.
        public void Apply()
        {
        }
    }
}
