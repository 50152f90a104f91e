// Stand-in for the TextMeshPro package: the text is kept, not drawn.
using UnityEngine;

namespace TMPro;

public class TextMeshProUGUI : Component
{
    public string text;
    public void SetText(string sourceText, bool syncTextInputBox) => text = sourceText;
}
