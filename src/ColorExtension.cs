using System.Globalization;
using UnityEngine;

public static class ColorExtension
{
    public static readonly Color Red = Color.red;

    /// <summary>
    /// Reads "#RRGGBBAA".
    /// </summary>
    public static Color HexToColor(this string hex)
    {
        string digits = hex.TrimStart('#');
        float Channel(int index) => int.Parse(digits.Substring(index * 2, 2), NumberStyles.HexNumber) / 255f;
        return new Color(Channel(0), Channel(1), Channel(2), Channel(3));
    }

    public static Color WithAlpha(this Color color, float alpha)
    {
        return new Color(color.r, color.g, color.b, alpha);
    }
}
