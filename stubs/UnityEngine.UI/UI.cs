// Stand-in for Unity's UI components (Text, Image, RawImage): plain state holders on a RectTransform.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }
    public class Text : Graphic
    {
        public string text = "";
        public Font font;
        public int fontSize = 14;
    }
    public class Image : Graphic { }
    public class RawImage : Graphic
    {
        public Texture texture;
    }
}
