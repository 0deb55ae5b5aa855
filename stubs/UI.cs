// Stand-in for Unity UI and TextMesh Pro (not served by any registry): only the members that the
// game's scripts use. It draws nothing; the example prints the screen.
using UnityEngine;

namespace UnityEngine.UI
{
    /// <summary>
    /// A clickable button; the host ignores clicks while it is not enabled.
    /// </summary>
    public class Button : MonoBehaviour
    {
    }
}

namespace TMPro
{
    /// <summary>
    /// A text label.
    /// </summary>
    public class TMP_Text : MonoBehaviour
    {
        public string text { get; set; } = "";
    }

    /// <summary>
    /// A text label on a UI canvas.
    /// </summary>
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
