// Stands in for the TextMesh Pro text plug-in (namespace TMPro), written from the game's calls: TMP_Text and its
// UI and world-space components TextMeshProUGUI and TextMeshPro, the input field TMP_InputField and the option
// types the game sets. A text holds what is set on it so the game (and a test) can read it back; nothing is drawn.
// The demo scripts of the plug-in that belong to the project (src/TMPro/Examples) are not repeated here.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public enum TextAlignmentOptions
    {
        TopLeft, Top, TopRight, TopJustified,
        Left, Center, Right, Justified,
        BottomLeft, Bottom, BottomRight, BottomJustified,
        BaselineLeft, Baseline, BaselineRight,
        MidlineLeft, Midline, MidlineRight,
        CaplineLeft, Capline, CaplineRight
    }

    [Flags]
    public enum FontStyles
    {
        Normal = 0, Bold = 1, Italic = 2, Underline = 4, LowerCase = 8, UpperCase = 16,
        SmallCaps = 32, Strikethrough = 64, Superscript = 128, Subscript = 256, Highlight = 512
    }

    /// <summary>A font asset: only a name here.</summary>
    public class TMP_FontAsset : ScriptableObject { }

    public abstract class TMP_Text : MaskableGraphic
    {
        string m_text = "";
        float m_fontSize = 36f;
        float m_fontSizeMin = 18f;
        float m_fontSizeMax = 72f;
        bool m_enableAutoSizing;
        TextAlignmentOptions m_alignment = TextAlignmentOptions.TopLeft;
        FontStyles m_fontStyle;
        TMP_FontAsset m_fontAsset;
        bool m_isRichText = true;

        /// <summary>Holds what is set; null reads back as "".</summary>
        public virtual string text { get { return m_text; } set { m_text = value ?? ""; } }
        public float fontSize { get { return m_fontSize; } set { m_fontSize = value; } }
        public float fontSizeMin { get { return m_fontSizeMin; } set { m_fontSizeMin = value; } }
        public float fontSizeMax { get { return m_fontSizeMax; } set { m_fontSizeMax = value; } }
        public bool enableAutoSizing { get { return m_enableAutoSizing; } set { m_enableAutoSizing = value; } }
        public TextAlignmentOptions alignment { get { return m_alignment; } set { m_alignment = value; } }
        public FontStyles fontStyle { get { return m_fontStyle; } set { m_fontStyle = value; } }
        public TMP_FontAsset font { get { return m_fontAsset; } set { m_fontAsset = value; } }
        public bool richText { get { return m_isRichText; } set { m_isRichText = value; } }

        public void SetText(string sourceText) { text = sourceText; }
    }

    /// <summary>A text on a UI canvas.</summary>
    public class TextMeshProUGUI : TMP_Text { }

    /// <summary>A text placed in the world.</summary>
    public class TextMeshPro : TMP_Text { }

    public class TMP_InputField : Selectable
    {
        [Serializable]
        public class OnChangeEvent : UnityEvent<string> { }
        [Serializable]
        public class SubmitEvent : UnityEvent<string> { }

        string m_Text = "";
        int m_CharacterLimit;
        TMP_Text m_TextComponent;
        Graphic m_Placeholder;
        OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        SubmitEvent m_OnEndEdit = new SubmitEvent();

        /// <summary>Holds what is set (cut to characterLimit when one is set); a change invokes onValueChanged.</summary>
        public string text
        {
            get { return m_Text; }
            set
            {
                string v = value ?? "";
                if (m_CharacterLimit > 0 && v.Length > m_CharacterLimit) v = v.Substring(0, m_CharacterLimit);
                if (v == m_Text) return;
                m_Text = v;
                if (m_TextComponent != null) m_TextComponent.text = v;
                m_OnValueChanged.Invoke(v);
            }
        }

        public int characterLimit { get { return m_CharacterLimit; } set { m_CharacterLimit = Math.Max(0, value); } }
        public TMP_Text textComponent { get { return m_TextComponent; } set { m_TextComponent = value; } }
        public Graphic placeholder { get { return m_Placeholder; } set { m_Placeholder = value; } }
        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
    }
}
