/*
 * Update-check locations that point into the local temp folder: a file URI for the version data,
 * and the folder itself.
 */
using System;
using System.IO;

namespace RENBERIO.LannoZo.Core
{
    public class Mock
    {
        public Mock()
        {
        }

        public static string B2NWebUpdateCheckUrl = new Uri(Path.Combine(Path.GetTempPath(), "B2N_version.dat")).ToString();
        public static string B2NWebUpdateDownloadUrl = Path.GetTempPath();
    }
}
