// Stand-in for Unity's UI (UnityEngine.UI): Graphic, Image, RawImage, Text, and the selectables
// Button, Toggle, Slider and Scrollbar with their events. Text changes go to the engine's log.
using System;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;

        /// <summary>The text this graphic draws, if it draws one.</summary>
        internal virtual string shownText => null;

        /// <summary>A text's new value, which the engine's log shows when it changes.</summary>
        internal void ChangeText(ref string text, string value)
        {
            if (value == text)
                return;
            text = value;
            Engine.TextChanged(this, value);
        }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        float fill = 1;

        public Sprite sprite { get; set; }

        public float fillAmount
        {
            get => fill;
            set => fill = Mathf.Clamp01(value);
        }
    }

    public class RawImage : MaskableGraphic { }

    public class Text : MaskableGraphic
    {
        string value = string.Empty;

        public int fontSize { get; set; } = 14;
        internal override string shownText => value;

        public virtual string text
        {
            get => value;
            set => ChangeText(ref this.value, value);
        }
    }

    [Serializable]
    public struct SpriteState
    {
        public Sprite pressedSprite { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public Graphic targetGraphic { get; set; }
        public SpriteState spriteState { get; set; }
        public Image image
        {
            // Unity's image is only targetGraphic cast to Image; this stub falls back to an Image
            // on the same object when targetGraphic is not one.
            get => targetGraphic as Image ?? GetComponent<Image>();
            set => targetGraphic = value;
        }

        /// <summary>Interactable, and no canvas group above it blocks input.</summary>
        public bool IsInteractable()
        {
            // Unity's IsInteractable does not check whether the object is active and enabled; this
            // stub returns false for an inactive or disabled one.
            if (!interactable || !isActiveAndEnabled)
                return false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                CanvasGroup g = t.gameObject.components.OfType<CanvasGroup>().FirstOrDefault();
                if (g != null && g.enabled)
                {
                    // In Unity only a group's interactable flag blocks, and the climb stops at a
                    // group with ignoreParentGroups; here blocksRaycasts set to false also blocks,
                    // and every enabled group up to the root counts.
                    if (!g.interactable || !g.blocksRaycasts)
                        return false;
                }
            }
            return true;
        }
    }

    public class Button : Selectable
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool> { }

        bool on = true;
        ToggleGroup toggleGroup;

        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

        public ToggleGroup group
        {
            get => toggleGroup;
            set
            {
                toggleGroup?.toggles.Remove(this);
                toggleGroup = value;
                toggleGroup?.toggles.Add(this);
            }
        }

        /// <summary>In a group, turning one on turns the others off, and the last one on stays on.</summary>
        public bool isOn
        {
            get => on;
            set
            {
                if (value == on)
                    return;
                if (!value && toggleGroup != null && !toggleGroup.allowSwitchOff && !toggleGroup.toggles.Exists(t => t != this && t.on))
                    return;
                on = value;
                if (value && toggleGroup != null)
                    foreach (Toggle other in toggleGroup.toggles.ToArray())
                        if (other != this)
                            other.isOn = false;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        internal readonly System.Collections.Generic.List<Toggle> toggles = new System.Collections.Generic.List<Toggle>();

        public bool allowSwitchOff { get; set; }
    }

    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float> { }

        float current;

        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1;

        public float value
        {
            get => current;
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == current)
                    return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Scrollbar : Selectable
    {
        [Serializable]
        public class ScrollEvent : UnityEvent<float> { }

        float current;

        public ScrollEvent onValueChanged { get; set; } = new ScrollEvent();

        public float value
        {
            get => current;
            set
            {
                float v = Mathf.Clamp01(value);
                if (v == current)
                    return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }
}
