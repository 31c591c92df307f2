// Stand-in for ComponentOne's zip library (not served by any registry): just what LorsavoZip
// calls, handing the work on to System.IO.Compression.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace C1.C1Zip
{
    public class C1ZipFile
    {
        private readonly ZipArchive m_archive;

        public C1ZipFile(string fileName, bool create)
        {
            m_archive = create ? ZipFile.Open(fileName, ZipArchiveMode.Create) : ZipFile.OpenRead(fileName);
            Entries = new C1ZipEntryCollection(m_archive);
        }

        public C1ZipEntryCollection Entries { get; private set; }

        public void Close()
        {
            m_archive.Dispose();
        }
    }

    public class C1ZipEntryCollection
    {
        private readonly ZipArchive m_archive;
        private readonly HashSet<string> m_folders = new HashSet<string>();

        internal C1ZipEntryCollection(ZipArchive archive) { m_archive = archive; }

        public int Count { get { return m_archive.Entries.Count; } }

        public C1ZipEntry this[int index] { get { return new C1ZipEntry(m_archive.Entries[index]); } }

        /// <summary>
        /// Adds a file under its name and the last pathLevel folders above it, with an entry for
        /// each of those folders.
        /// </summary>
        public void Add(string fileName, int pathLevel)
        {
            string[] parts = fileName.Split('/', '\\');
            string[] names = parts.Skip(parts.Length - 1 - System.Math.Max(pathLevel, 0)).ToArray();
            for (int i = 1; i < names.Length; i++)
            {
                string folder = string.Join("/", names.Take(i)) + "/";
                if (m_folders.Add(folder))
                {
                    m_archive.CreateEntry(folder);
                }
            }
            m_archive.CreateEntryFromFile(fileName, string.Join("/", names));
        }
    }

    public class C1ZipEntry
    {
        private readonly ZipArchiveEntry m_entry;

        internal C1ZipEntry(ZipArchiveEntry entry) { m_entry = entry; }

        public string FileName { get { return m_entry.FullName; } }

        public FileAttributes Attributes
        {
            get { return m_entry.FullName.EndsWith("/") ? FileAttributes.Directory : FileAttributes.Normal; }
        }

        public long SizeUncompressed { get { return m_entry.Length; } }

        public Stream OpenReader() { return m_entry.Open(); }
    }
}
