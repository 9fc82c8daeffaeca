using UnityEngine;

/// <summary>
/// Small conversions: ints as 4 big-endian bytes (the server's custom properties), colours as
/// RGBA packed in an int, user ids as shown to players, and layers of a whole object tree.
/// </summary>
public static class OperatorUtil
{
    public static byte[] IntToBytes(int value)
    {
        return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
    }

    public static int BytesToInt(byte[] bytes)
    {
        return bytes[0] << 24 | bytes[1] << 16 | bytes[2] << 8 | bytes[3];
    }

    /// <summary>
    /// Red in the top byte, alpha in the lowest; each channel rounded to 0..255.
    /// </summary>
    public static int ColorToInt(Color color)
    {
        return Channel(color.r) << 24 | Channel(color.g) << 16 | Channel(color.b) << 8 | Channel(color.a);
    }

    private static int Channel(float value)
    {
        return Mathf.RoundToInt(Mathf.Clamp01(value) * 255);
    }

    public static Color IntToColor(int value)
    {
        return new Color((value >> 24 & 0xFF) / 255f, (value >> 16 & 0xFF) / 255f, (value >> 8 & 0xFF) / 255f, (value & 0xFF) / 255f);
    }

    public static string FormatUserID(int userId)
    {
        return userId.ToString();
    }

    /// <summary>
    /// The id typed by a player, or 0 when the text is not one.
    /// </summary>
    public static int InverseFormatUserID(string text)
    {
        int id;
        return int.TryParse(text, out id) ? id : 0;
    }

    public static void SetLayer(Transform root, int layer)
    {
        root.gameObject.layer = layer;
        for (int i = 0; i < root.childCount; i++)
        {
            SetLayer(root.GetChild(i), layer);
        }
    }
}
