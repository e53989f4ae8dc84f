// Stand-in for Unity's UI package (UnityEngine.UI): graphics with a colour, texts, images and sliders,
// holding the values the game's scripts set.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Slider : Behaviour
    {
        public float maxValue = 1f;
        public float value;
    }
}
