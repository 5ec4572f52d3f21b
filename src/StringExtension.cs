public static class StringExtension
{
    public static bool IsNullOrEmpty(this string text)
    {
        return string.IsNullOrEmpty(text);
    }

    /// <summary>
    /// Keeps the text up to and with the first match: "demoooo" cut after "o" gives "demo".
    /// </summary>
    public static string RemoveEverythingAfterFirst(this string text, string match)
    {
        int index = text.IndexOf(match, System.StringComparison.Ordinal);
        return index < 0 ? text : text.Substring(0, index + match.Length);
    }
}
