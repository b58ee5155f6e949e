/*
 * Maps each character of a style code to a FontStyle, ignoring case. B, I, U and S give Bold,
 * Italic, Underline and Strikeout, any other character gives Regular, and null or blank input
 * gives a single Regular. There is one element per character, e.g. "bx" gives [Bold, Regular], and
 * the caller combines them.
 */
using System;
using System.Drawing;

namespace RENBERIO.LannoZo.Core.Utils
{
    public class FontUtils
    {
        public static FontStyle[] GetListStyles(string styles)
        {
            char[] styleChars;

            if (string.IsNullOrWhiteSpace(styles))
                return new[] { FontStyle.Regular };

            styleChars = styles.ToUpper().ToCharArray();
            if (styleChars.Length == 0)
                return new[] { FontStyle.Regular };

            var fontStyles = new FontStyle[styleChars.Length];
            var pos = 0;
            foreach (var ch in styleChars)
            {
                fontStyles[pos] = ch == 'B' ? FontStyle.Bold :
                    ch == 'I' ? FontStyle.Italic :
                    ch == 'U' ? FontStyle.Underline :
                    ch == 'S' ? FontStyle.Strikeout :
                    FontStyle.Regular;
                pos += 1;
            }

            return fontStyles;
        }
    }
}
