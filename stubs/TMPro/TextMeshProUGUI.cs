// Stand-in for TextMesh Pro's UI text: it only holds the text, which the example prints.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text = string.Empty;
    }
}
