// Stand-in for the TextMesh Pro text package (TMPro): a text graphic that keeps its text.
// Written from what the scripts in src/ call; not the package's code.
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : Graphic
    {
        public string text = "";

        public void SetText(string sourceText)
        {
            text = sourceText;
        }
    }
}
