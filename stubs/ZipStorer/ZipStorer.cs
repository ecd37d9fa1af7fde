// Stand-in for ZipStorer (the single-class ZIP reader/writer), which no registry here serves:
// the same calls, with System.IO.Compression.ZipArchive reading and writing the archive.
using System.Collections.Generic;
using System.Linq;

namespace System.IO.Compression
{
    public class ZipStorer : IDisposable
    {
        public enum Compression : ushort { Store = 0, Deflate = 8 }

        public struct ZipFileEntry
        {
            public Compression Method;
            public string FilenameInZip;
            public long FileSize;
            public long CompressedSize;
            public DateTime ModifyTime;
            public override string ToString() { return FilenameInZip; }
        }

        private ZipArchive archivo;

        /// <summary>Kept for the callers; ZipArchive already stores non-ASCII names as UTF-8.</summary>
        public bool EncodeUTF8 { get; set; }

        private ZipStorer(ZipArchive a) { archivo = a; }

        /// <summary>Creates the file; the archive comment is not written (ZipArchive has none).</summary>
        public static ZipStorer Create(string filename, string comment)
        {
            return new ZipStorer(new ZipArchive(new FileStream(filename, FileMode.Create, FileAccess.ReadWrite), ZipArchiveMode.Create, false));
        }

        public static ZipStorer Open(string filename, FileAccess access)
        {
            return Open(new FileStream(filename, FileMode.Open, access == FileAccess.Read ? FileAccess.Read : FileAccess.ReadWrite), access, false);
        }

        public static ZipStorer Open(Stream stream, FileAccess access)
        {
            return Open(stream, access, true);
        }

        private static ZipStorer Open(Stream stream, FileAccess access, bool leaveOpen)
        {
            return new ZipStorer(new ZipArchive(stream, access == FileAccess.Read ? ZipArchiveMode.Read : ZipArchiveMode.Update, leaveOpen));
        }

        public List<ZipFileEntry> ReadCentralDir()
        {
            return archivo.Entries.Select(e => new ZipFileEntry
            {
                FilenameInZip = e.FullName, FileSize = e.Length, CompressedSize = e.CompressedLength, ModifyTime = e.LastWriteTime.LocalDateTime,
                Method = e.Length == e.CompressedLength ? Compression.Store : Compression.Deflate
            }).ToList();
        }

        /// <summary>Writes the entry to filename; false when the entry is a folder or is not in the archive.</summary>
        public bool ExtractFile(ZipFileEntry zfe, string filename)
        {
            ZipArchiveEntry e = archivo.GetEntry(zfe.FilenameInZip);
            if (e == null || zfe.FilenameInZip.EndsWith("/")) return false;
            e.ExtractToFile(filename, true);
            return true;
        }

        public void AddFile(Compression method, string pathname, string filenameInZip, string comment)
        {
            archivo.CreateEntryFromFile(pathname, filenameInZip.Replace('\\', '/'),
                method == Compression.Store ? CompressionLevel.NoCompression : CompressionLevel.Optimal);
        }

        public void Close()
        {
            archivo?.Dispose();
            archivo = null;
        }

        public void Dispose() { Close(); }
    }
}
