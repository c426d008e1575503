/*
 * Builds the table on the first lookup and keeps it for the rest of the process. GetText reads the
 * active language, and SetLanguage changes it without checking that the table has a column for it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts by key in the active language, from the table Resources/Localization: a tab-separated
/// file whose first line names the languages. A key with no text reads as itself.
/// </summary>
public static class LocalizationText
{
    private static string language = "EN";
    private static Dictionary<string, Dictionary<string, string>> table;

    public static string GetText(string key)
    {
        string text;
        // An unknown language also falls back to the key and not to another language.
        if (Table().ContainsKey(language) && Table()[language].TryGetValue(key, out text))
        {
            return text;
        }
        return key;
    }

    public static string GetLanguage()
    {
        return language;
    }

    public static void SetLanguage(string newLanguage)
    {
        language = newLanguage;
    }

    private static Dictionary<string, Dictionary<string, string>> Table()
    {
        if (table == null)
        {
            table = new Dictionary<string, Dictionary<string, string>>();
            // Carriage returns are stripped so that files with CRLF endings split the same way.
            string[] lines = Resources.Load<TextAsset>("Localization").text.Replace("\r", "").Split('\n');
            string[] languages = lines[0].Split('\t');
            // Column 0 is the key column, so languages start at index 1.
            for (int i = 1; i < languages.Length; i++)
            {
                table[languages[i]] = new Dictionary<string, string>();
            }
            // A trailing newline yields an empty row with a single cell, which adds nothing.
            for (int l = 1; l < lines.Length; l++)
            {
                string[] cells = lines[l].Split('\t');
                // A short row leaves its missing languages without that key, and cells past the
                // header are ignored.
                for (int i = 1; i < cells.Length && i < languages.Length; i++)
                {
                    // A repeated key keeps the text from its last row, and a literal backslash-n
                    // in a cell becomes a line break.
                    table[languages[i]][cells[0]] = cells[i].Replace("\\n", "\n");
                }
            }
        }
        return table;
    }
}
