/*
 * An InputField that, on devices with a touch-screen keyboard and once a Lua formatter is set,
 * gives the native keyboard short image codes in place of the rich image markup, then turns those
 * codes back into markup. Without a keyboard or formatter it behaves as a plain InputField.
 */
using UnityEngine.UI;
using LuaInterface;
using System.Text.RegularExpressions;
using UnityEngine;

public class UIInputField : InputField
{
    public LuaFunction makeQuadString;

    private string original = string.Empty;

    public void Initialize(LuaFunction makeQuadString)
    {
        this.makeQuadString = makeQuadString;
    }

    protected override void LateUpdate()
    {
        if (!TouchScreenKeyboard.isSupported || makeQuadString == null)
        { base.LateUpdate(); return; }
        // True when no keyboard was open before base.LateUpdate, so a keyboard present afterwards
        // has just opened and the markup text is saved for a cancel.
        var edit = m_Keyboard == null;
        var originText = m_Text;

        var codedText = originText;
        // Each match of UIText.REGEX_IMAGE becomes <Ⓔ=id>, with its first group as id, replaced
        // one at a time from left to right.
        for (var oldMatch = UIText.REGEX_IMAGE.Match(originText); oldMatch.Success; oldMatch = oldMatch.NextMatch())
        {
            var id = int.Parse(oldMatch.Groups[1].Value);
            var code = "<Ⓔ=" + id + ">";
            codedText = UIText.REGEX_IMAGE.Replace(codedText, code, 1);
        }

        m_Text = codedText;
        base.LateUpdate();

        if (m_Keyboard != null)
        {
            if (edit)
            { original = originText; }

            if (string.IsNullOrEmpty(m_Keyboard.text))
            { m_Text = string.Empty; }
            else if (codedText == m_Keyboard.text)
            { m_Text = originText; }
            else
            {
                var keyText = m_Keyboard.text;
                // Each code is passed to makeQuadString; an empty result is marked with ! so
                // Revert does not match it again, and the marks go back to plain codes after the
                // loop.
                for (var oldMatch = Revert.Match(keyText); oldMatch.Success; oldMatch = oldMatch.NextMatch())
                {
                    var id = int.Parse(oldMatch.Groups[1].Value);
                    if (this.makeQuadString != null)
                    {
                        string newText = this.makeQuadString.Invoke<int, string>(id);
                        if (!string.IsNullOrEmpty(newText))
                        {
                            keyText = Revert.Replace(keyText, newText, 1);
                        }
                        else
                        {
                            keyText = Revert.Replace(keyText, "<Ⓔ!="+id+">", 1);
                        }
                    }
                }
                keyText = keyText.Replace("<Ⓔ!=", "<Ⓔ=");
                m_Text = keyText;
            }

            UpdateLabel();
        }
        else if (!edit && wasCanceled)
        {
            m_Text = original;
            UpdateLabel();
        }
        else
        { m_Text = originText; }
    }

    static readonly Regex Revert = new Regex(@"<Ⓔ=(\d+)>", RegexOptions.Singleline);
}
