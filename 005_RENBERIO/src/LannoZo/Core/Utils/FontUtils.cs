using System;
using System.Drawing;

namespace RENBERIO.LannoZo.Core.Utils
{
    public class FontUtils
    {
        public static FontStyle[] GetListStyles(string styles)
        {
            char[] ap_charStyle;

            if (string.IsNullOrWhiteSpace(styles))
                return new[] { FontStyle.Regular };

            ap_charStyle = styles.ToUpper().ToCharArray();
            if (ap_charStyle.Length == 0)
                return new[] { FontStyle.Regular };

            var fontStyles = new FontStyle[ap_charStyle.Length];
            var pos = 0;
            foreach (var ch in ap_charStyle)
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
