// Stand-in for UnityEngine.UI.Graphic, the base of TextMeshProUGUI; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour { }
}
