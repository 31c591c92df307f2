/*
 * Extracts and builds zip archives with the C1Zip library. unzip checks the archive and the target
 * folder, then walks the archive's entries in order. It skips any entry whose combined path
 * resolves outside the target, creates folder entries, and streams file entries to disk through
 * expandFile and streamCopy. An optional callback receives a status line before each step.
 * zipFolder works the other way, adding every file under a folder and its subfolders with a level
 * number from getPathLevel, and no state is kept between calls.
 */
using System;
using System.IO;
using C1.C1Zip;

namespace UpdateHandling
{
    /// <summary>
    /// Zip handler library based on Componentone's C1ZipFile class
    /// </summary>
    public class LorsavoZip
    {
        /// <summary>
        /// unzips a file.
        /// PARAMS: File in, folder out, delegate
        /// </summary>
        /// <param name="strArchive">Source file</param>
        /// <param name="strTarget">Destination folder</param>
        /// <param name="delStatus">Delegate for a statusbar</param>
        /// <returns>TRUE if successful</returns>
        public bool unzip(string strArchive, string strTarget, dgtSetStatus delStatus)
        {
            // A missing archive fails before any target folder is created.
            if (!File.Exists(strArchive))
            {
                // File not exists
                return false;
            }
            // valid folder?
            if (!Directory.Exists(strTarget))
            {
                try
                {
                    if (delStatus != null)
                    {
                        delStatus(string.Format("create directory {0:s}...", strTarget));
                    }
                    // Backslashes and double quotes are trimmed from both ends only here; the
                    // entry paths built below still use strTarget as given.
                    Directory.CreateDirectory(strTarget.Trim(new char[] { '\\', '"' }));
                }
                catch
                {
                    // Any failure creating the folder, such as an invalid path or denied access,
                    // returns false.
                    return false;
                }
            }
            C1ZipFile c1zip;
            int i;
            C1ZipEntry zipEntry;
            try
            {
                // false opens the existing archive, in contrast to zipFolder, which passes true to
                // write a new one.
                c1zip = new C1ZipFile(strArchive, false);
                if (c1zip != null)
                {
                    // An archive with no entries skips the loop and still returns true.
                    if (c1zip.Entries != null && c1zip.Entries.Count > 0)
                    {
                        for (i = 0; i < c1zip.Entries.Count; i++)
                        {
                            zipEntry = c1zip.Entries[i];
                            // Example: target C:\out and entry ..\x.txt resolve to C:\x.txt, which
                            // is outside C:\out\, so that entry is skipped silently and extraction
                            // goes on with the next one.
                            if (!isInsideFolder(strTarget, string.Format("{0:s}\\{1:s}", strTarget, zipEntry.FileName)))
                            {
                                // entry would end up outside the destination folder
                                continue;
                            }
                            // Folder entries are recognised by the Directory attribute flag rather
                            // than by their name.
                            if ((zipEntry.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                            {
                                // Directory creation
                                if (delStatus != null)
                                {
                                    delStatus(string.Format("create directory {0:s}\\{1:s}...", strTarget, zipEntry.FileName));
                                }
                                Directory.CreateDirectory(string.Format("{0:s}\\{1:s}", strTarget, zipEntry.FileName));
                            }
                            else
                            {
                                // File expand
                                if (delStatus != null)
                                {
                                    delStatus(string.Format("expand file {0:s}\\{1:s} ({2:d}bytes)....", strTarget, zipEntry.FileName, zipEntry.SizeUncompressed));
                                }
                                // expandFile does not create parent folders, so a file whose
                                // folder does not yet exist fails here; the method then returns
                                // false and files already extracted stay on disk.
                                if (!expandFile(zipEntry, string.Format("{0:s}\\{1:s}", strTarget, zipEntry.FileName)))
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // Exceptions from opening or reading the archive, or from creating a folder entry,
                // all become false.
                return false;
            }
            return true;
        }

        /// <summary>
        /// zips contents of a folder
        /// </summary>
        /// <param name="strFolder">source</param>
        /// <param name="strZIPName">zip-file</param>
        public void zipFolder(string strFolder, string strZIPName)
        {
            // true creates the archive file at strZIPName.
            C1ZipFile c1zip = new C1ZipFile(strZIPName, true);
            // Every file in every subfolder is listed; empty folders produce no entry.
            string[] files = Directory.GetFiles(strFolder, "*", SearchOption.AllDirectories);
            if (files != null)
            {
                for (int i = 0; i < files.Length; i++)
                {
                    // The second argument is the file's depth below strFolder minus one, as
                    // computed by getPathLevel.
                    c1zip.Entries.Add(files[i], getPathLevel(files[i], strFolder));
                }
            }
            c1zip.Close();
            c1zip = null;
        }

        /// <summary>
        /// Gets path level within a nested file tree
        /// </summary>
        /// <param name="strFileName">File or Folder name</param>
        /// <param name="strFolder">Folder name</param>
        /// <returns></returns>
        private int getPathLevel(string strFileName, string strFolder)
        {
            // Replace removes every occurrence of strFolder, not only the leading one, leaving the
            // relative part with its separators.
            string strLevel = strFileName.Replace(strFolder, "");
            int intLevel = 0;

            if (strLevel != null && strLevel.Length > 0)
            {
                for (int i = 0; i < strLevel.Length; i++)
                {
                    if (strLevel.ToCharArray()[i] == Path.DirectorySeparatorChar)
                    {
                        intLevel++;
                    }
                }
            }
            // Example: folder C:\src and file C:\src\a\b.txt leave \a\b.txt, which has two
            // separators, giving 1. A file directly in the folder gives 0, and a strFolder ending
            // in a separator lowers each count by one.
            return (intLevel - 1);
        }

        /// <summary>
        /// Checks whether a path resolves to a location within the given folder
        /// </summary>
        /// <param name="strFolder">Base folder</param>
        /// <param name="strPath">Path to check</param>
        /// <returns>TRUE if the path lies within the folder</returns>
        private static bool isInsideFolder(string strFolder, string strPath)
        {
            string strSeparator = Path.DirectorySeparatorChar.ToString();
            // GetFullPath resolves .. segments, so the comparison works on the final location.
            string strBase = Path.GetFullPath(strFolder);
            // The trailing separator stops a sibling such as C:\out2 from matching the prefix
            // C:\out.
            if (!strBase.EndsWith(strSeparator))
            {
                strBase += strSeparator;
            }
            string strFull = Path.GetFullPath(strPath);
            // The folder itself counts as inside; case and trailing separators are ignored.
            if (string.Equals(strFull.TrimEnd(Path.DirectorySeparatorChar), strBase.TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return strFull.StartsWith(strBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Expand C1Entry to a file
        /// </summary>
        /// <param name="clsEntry"></param>
        /// <param name="strDestinationFile"></param>
        /// <returns></returns>
        static bool expandFile(C1ZipEntry clsEntry, string strDestinationFile)
        {
            try
            {
                // FileMode.Create overwrites an existing file or creates a new one, but the parent
                // folder must already exist.
                using (FileStream destinationStream = new FileStream(strDestinationFile, FileMode.Create, FileAccess.Write))
                {
                    using (Stream sourceStream = clsEntry.OpenReader())
                    {
                        streamCopy(destinationStream, sourceStream);
                    }
                    destinationStream.Close();
                    destinationStream.Dispose();
                }
                return true;
            }
            catch (Exception)
            {
                // Any open, read or write error is reported as false instead of being thrown.
                return false;
            }
        }

        /// <summary>
        /// The C1 implementation of swaping streams
        /// </summary>
        /// <param name="dstStream">destination stream</param>
        /// <param name="srcStream">source stream</param>
        static void streamCopy(Stream dstStream, Stream srcStream)
        {
            // Copies in 32 KB chunks until Read returns 0, which marks the end of the source.
            byte[] buffer = new byte[32768];
            int count;

            while ((count = srcStream.Read(buffer, 0, buffer.Length)) != 0)
            {
                dstStream.Write(buffer, 0, count);
            }
            // Flush writes any buffered bytes to the destination before the caller closes it.
            dstStream.Flush();
        }
    }
}
