using System.Text.RegularExpressions;
using UnityEngine.UI;

/// <summary>
/// The project's Text, which shows emoji as quad tags.
/// </summary>
public class UIText : Text
{
    /// <summary>
    /// An emoji tag, such as "&lt;quad name=12 size=32 width=1 /&gt;": group 1 is the emoji id, groups 2
    /// and 3 its size and width.
    /// </summary>
    public static readonly Regex REGEX_IMAGE = new Regex(@"<quad name=(\d+) size=(\d*\.?\d+%?) width=(\d*\.?\d+%?) />", RegexOptions.Singleline);
}
