/*
 * Removes or replaces characters the platform forbids in file names or paths, by splitting on them
 * and joining the pieces with replaceSym.
 */
using System.IO;

namespace RENBERIO.LannoZo.Core.FileSystem
{
    public static class PathEdit
    {
        public static string RemoveIllegalSymbolFileName(string line, string replaceSym = "")
        {
            if (string.IsNullOrWhiteSpace(line))
                return line;
            // Each invalid character becomes one replaceSym, e.g. "a//b" with "_" gives "a__b".
            return string.Join(replaceSym, line.Split(Path.GetInvalidFileNameChars()));
        }

        public static string RemoveIllegalSymbolPath(string line, string replaceSym = "")
        {
            if (string.IsNullOrWhiteSpace(line))
                return line;
            return string.Join(replaceSym, line.Split(Path.GetInvalidPathChars()));
        }
    }
}
