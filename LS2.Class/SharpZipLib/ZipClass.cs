/*
 * Packs the top-level files of one folder into a single zip archive through SharpZipLib,
 * encrypting the entries when a password is given.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace LS2.Class.SharpZipLib
{
    public class ZipClass
    {
        /// <summary>Zips the files of dir (not its subfolders) into zipfile, with password when one is given.</summary>
        public static void Zip(string dir, string zipfile, string password)
        {
            // File.Create overwrites any existing zipfile, and disposing the stream finishes the
            // archive and closes the file.
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(zipfile)))
            {
                if (!string.IsNullOrEmpty(password)) zip.Password = password;
                foreach (FileInfo f in new DirectoryInfo(dir).GetFiles())
                {
                    // Entries carry only the file name, so the archive is flat.
                    zip.PutNextEntry(new ZipEntry(f.Name));
                    using (FileStream input = f.OpenRead())
                    {
                        input.CopyTo(zip);
                    }
                    zip.CloseEntry();
                }
            }
        }
    }
}
