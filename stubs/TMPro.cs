// Stand-in for TextMesh Pro (TMPro): the text component that src/ writes to, with no rendering.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text = string.Empty;
    }
}
