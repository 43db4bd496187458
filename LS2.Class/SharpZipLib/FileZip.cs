/*
 * Unpacks a zip archive into the "unzip" folder after deleting that folder's files. Entry folders
 * are dropped. UnZip succeeds only when a .tbl file came out, and FileName then points at it. When
 * several .tbl files are present, the last one written wins.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace LS2.Class.SharpZipLib
{
    /// <summary>Unpacks a .tbz label package (a zip archive) into the unzip folder.</summary>
    public class FileZip
    {
        private string filename = "";

        /// <summary>The .tbl label found in the last archive unpacked.</summary>
        public string FileName { get { return filename; } }

        public bool UnZip(string file)
        {
            filename = "";
            try
            {
                string dir = Pub.engendertmpdir("unzip");
                foreach (string old in Directory.GetFiles(dir))
                    File.Delete(old);
                using (ZipFile zip = new ZipFile(file))
                {
                    foreach (ZipEntry entry in zip)
                    {
                        if (!entry.IsFile) continue;
                        // Paths are flattened, so same-named entries in different folders
                        // overwrite one another.
                        string target = Path.Combine(dir, Path.GetFileName(entry.Name));
                        using (Stream input = zip.GetInputStream(entry))
                        using (FileStream output = File.Create(target))
                        {
                            input.CopyTo(output);
                        }
                        if (Path.GetExtension(target).ToLower() == ".tbl") filename = target;
                    }
                }
            }
            catch (System.Exception)
            {
                // Any failure, including a bad archive or a locked file, returns false.
                return false;
            }
            return filename != "";
        }
    }
}
