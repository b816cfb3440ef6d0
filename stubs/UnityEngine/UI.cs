// Stand-in for Unity's UnityEngine.UI: Text, Image, Slider and Button keep the values that the
// scripts set; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Sprite overrideSprite;
        public float fillAmount = 1f;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Button : Behaviour
    {
        public Image image { get { return GetComponent<Image>(); } }
    }
}
