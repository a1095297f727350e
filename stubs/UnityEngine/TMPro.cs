// Stand-in for TextMeshPro (TMPro): TMP_Text and TextMeshProUGUI hold a text and its colour; text
// changes go to the engine's log.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        string value = string.Empty;

        public float fontSize { get; set; } = 36;
        public bool autoSizeTextContainer { get; set; }
        internal override string shownText => value;

        public virtual string text
        {
            get => value;
            set => ChangeText(ref this.value, value);
        }

    }

    public class TextMeshProUGUI : TMP_Text { }
}
