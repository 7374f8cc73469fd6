// Stand-in for the UniPasteBoard clipboard plugin (outside library that can't be had here); the clipboard is kept in memory.
public class UniPasteBoard
{
    private static string m_Clipboard = string.Empty;

    public static void SetClipBoardString(string text)
    {
        m_Clipboard = text;
    }

    public static string GetClipBoardString()
    {
        return m_Clipboard;
    }
}
