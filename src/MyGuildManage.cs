/*
 * Wraps text to a pixel width, using the per-character advances reported by the TextMesh's font,
 * and cuts at the last space where the line has one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MyGuildManage
{
    // 按 textMesh 的字体把文字断成不超过 width 宽的行，优先在空格处断
    public static string BreakLine(string text, TextMesh textMesh, float width)
    {
        var lines = new List<string>();
        string line = "";
        foreach (char ch in text)
        {
            // E.g. "ab cd", advances of 10 and width 35: at 'c' the line "ab c" would be 40, so
            // "ab" is emitted and the line restarts. The result is "ab\ncd". A single character
            // wider than width still goes onto its own line, because the loop needs a non-empty
            // line.
            while (line.Length > 0 && Width(line + ch, textMesh.font) > width)
            {
                int cut = line.LastIndexOf(' ');
                if (cut < 0) cut = line.Length;
                lines.Add(line.Substring(0, cut));
                // Skips the space at the cut; on a hard cut, Math.Min keeps the start in range, so
                // the rest becomes empty.
                line = line.Substring(Math.Min(cut + 1, line.Length));
            }
            // Spaces at the start of a line are dropped.
            if (line.Length > 0 || ch != ' ') line += ch;
        }
        lines.Add(line);
        return string.Join("\n", lines.ToArray());
    }

    static int Width(string text, Font font)
    {
        int width = 0;
        foreach (char ch in text)
        {
            CharacterInfo info;
            font.GetCharacterInfo(ch, out info);
            width += info.advance;
        }
        return width;
    }
}
