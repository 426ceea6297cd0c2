// Stand-in for Unity's UI components (UnityEngine.UI): plain state, with fillAmount and Scrollbar.value clamped to 0..1.
namespace UnityEngine.UI
{
    /// <summary>
    /// These classes keep state only: nothing is drawn and nothing receives input, unlike in Unity.
    /// </summary>
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        float fill = 1;
        public int fillOrigin;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
    }

    public class Scrollbar : MonoBehaviour
    {
        float val;
        public float value { get { return val; } set { val = Mathf.Clamp01(value); } }
    }
}
