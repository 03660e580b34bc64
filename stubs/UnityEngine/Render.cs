// Stand-in for the Unity engine: sprites, text and sound, shown on the console.
namespace UnityEngine
{
    // A blank placeholder: the game's art is not here.
    public class Sprite
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class TextMesh : Component
    {
        string shown = "";

        // Printed as NAME: TEXT when it changes, its lines joined by spaces.
        public string text
        {
            get { return shown; }
            set
            {
                if (value == shown) { return; }
                shown = value;
                System.Console.WriteLine(gameObject.name + ": " + value.Replace("\n", " "));
            }
        }
    }

    public class AudioSource : Component
    {
        public void Play() { System.Console.WriteLine("sound " + gameObject.name); }
    }
}
