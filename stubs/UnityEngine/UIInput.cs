// Unity engine stand-in: InputField and the device's TouchScreenKeyboard. Plain: the keyboard is a
// holder of the text being typed (whoever plays the user sets its text, done and wasCanceled); the
// field opens it on activation, takes its text while it is open and ends the edit once it is done.
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class TouchScreenKeyboard
    {
        /// <summary>True on the device the build is for (Android).</summary>
        public static bool isSupported { get; set; } = true;

        TouchScreenKeyboard(string text)
        {
            this.text = text;
        }

        public static TouchScreenKeyboard Open(string text) { return new TouchScreenKeyboard(text); }

        public string text { get; set; }
        public bool done { get; set; }
        public bool wasCanceled { get; set; }
    }
}

namespace UnityEngine.UI
{
    public class InputField : UIBehaviour
    {
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);

        public class SubmitEvent : Events.UnityEvent<string> { }

        public class OnChangeEvent : Events.UnityEvent<string> { }

        /// <summary>Each typed character passes through it; '\0' drops the character.</summary>
        public OnValidateInput onValidateInput;
        public SubmitEvent onEndEdit = new SubmitEvent();
        public OnChangeEvent onValueChanged = new OnChangeEvent();

        protected TouchScreenKeyboard m_Keyboard;
        protected string m_Text = string.Empty;
        string m_OriginalText = string.Empty;
        bool m_AllowInput, m_ShouldActivateNextUpdate, m_WasCanceled;

        public Text textComponent { get; set; }
        public bool isFocused { get { return m_AllowInput; } }
        public bool wasCanceled { get { return m_WasCanceled; } }

        public string text
        {
            get { return m_Text; }
            set
            {
                m_Text = value ?? string.Empty;
                if (m_Keyboard != null) m_Keyboard.text = m_Text;
                UpdateLabel();
            }
        }

        /// <summary>The edit starts on the next LateUpdate.</summary>
        public void ActivateInputField() { m_ShouldActivateNextUpdate = true; }

        /// <summary>Ends the edit and closes the keyboard; a cancelled edit gets back the text it started with.</summary>
        public void DeactivateInputField()
        {
            if (!m_AllowInput) return;
            m_AllowInput = false;
            if (m_WasCanceled) text = m_OriginalText;
            onEndEdit.Invoke(m_Text);
            m_Keyboard = null;
        }

        protected void UpdateLabel()
        {
            if (textComponent != null) textComponent.text = m_Text;
        }

        protected virtual void LateUpdate()
        {
            if (m_ShouldActivateNextUpdate)
            {
                m_ShouldActivateNextUpdate = false;
                if (!isFocused)
                {
                    if (TouchScreenKeyboard.isSupported) m_Keyboard = TouchScreenKeyboard.Open(m_Text);
                    m_AllowInput = true;
                    m_OriginalText = m_Text;
                    m_WasCanceled = false;
                    return;
                }
            }
            if (!isFocused || !TouchScreenKeyboard.isSupported) return;
            if (m_Keyboard == null || m_Keyboard.done)
            {
                if (m_Keyboard != null)
                {
                    text = m_Keyboard.text;
                    if (m_Keyboard.wasCanceled) m_WasCanceled = true;
                }
                DeactivateInputField();
                return;
            }
            if (m_Text != m_Keyboard.text)
            {
                string typed = m_Keyboard.text;
                if (onValidateInput != null && typed.StartsWith(m_Text))
                {
                    string accepted = m_Text;
                    foreach (char c in typed.Substring(m_Text.Length))
                    {
                        char kept = onValidateInput(accepted, accepted.Length, c);
                        if (kept != '\0') accepted += kept;
                    }
                    typed = accepted;
                    m_Keyboard.text = typed;
                }
                m_Text = typed;
                UpdateLabel();
                onValueChanged.Invoke(m_Text);
            }
        }
    }
}
