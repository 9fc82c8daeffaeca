using System.Text;

/// <summary>
/// Cleans text typed by players before it is shown or sent: control characters and characters
/// outside the basic plane (emoji and the like, which the game fonts lack) are dropped.
/// </summary>
public static class StringFilterUtil
{
    public static string FilterString(string text)
    {
        var sb = new StringBuilder(text.Length);
        foreach (char c in text)
        {
            if (!char.IsControl(c) && !char.IsSurrogate(c)) sb.Append(c);
        }
        return sb.ToString();
    }
}
