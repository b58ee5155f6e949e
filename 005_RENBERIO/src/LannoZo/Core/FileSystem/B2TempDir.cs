/*
 * Creates, empties and removes working directories under the user's temp path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RENBERIO.LannoZo.Core.FileSystem
{
    public class B2TempDir
    {
        public static string PrepareWorkingDir(string prefix, bool isRandom = true)
        {
            var tempPath = Path.GetTempPath();
            // With isRandom, the name ends with a random file name minus its extension, e.g.
            // "b2_sign_ab12cd34". Without it, the name is a fixed "b2_sign_" that is reused across
            // calls.
            var dirName = String.Format("b2_{0}_{1}", prefix, isRandom ? Path.GetFileNameWithoutExtension(Path.GetRandomFileName()) : "");
            var dataPath = Path.Combine(tempPath, dirName);
            Directory.CreateDirectory(dataPath);
            // Emptying the directory after creating it matters for the fixed name, where files
            // from an earlier run may remain.
            ClearDir(new DirectoryInfo(dataPath));
            return dataPath;
        }

        public static void ClearDir(DirectoryInfo directory, bool isDelete = false)
        {
            foreach (FileInfo file in directory.GetFiles())
                file.Delete();

            foreach (DirectoryInfo subDirectory in directory.GetDirectories())
                subDirectory.Delete(true);

            // The directory itself is removed only after its contents are gone; errors here are
            // not caught.
            if (isDelete)
                Directory.Delete(directory.FullName);
        }

        public static void ClearDirs(string mask)
        {
            string tempPath;

            tempPath = Path.GetTempPath();
            // Names are upper-cased before the comparison, so only an upper-case mask such as
            // "B2_" can match.
            IEnumerable<DirectoryInfo> subDirectories = new DirectoryInfo(tempPath).GetDirectories().
                Where(d => d.Name.ToUpper().StartsWith(mask));

            foreach (DirectoryInfo subDirectory in subDirectories)
            {
                try
                {
                    subDirectory.Delete(true);
                }
                catch (Exception)
                {
                    ; // ignore error in temp folder remove
                }
            }
        }
    }
}
