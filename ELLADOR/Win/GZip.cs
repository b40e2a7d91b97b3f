/*
 * Packs a folder into one gzip file and unpacks such a file. Compress lists the matching files,
 * skipping the archive being written, plus every subdirectory when the search is recursive. It
 * writes the entry count, then all directory entries with length -1, then each file's relative
 * path, length and bytes. Decompress reads the same sequence and recreates each directory and file
 * under destDir. It returns a GZipResult instead of throwing. A failure on one entry is appended
 * and the loop goes on. A failure reading the archive itself ends the loop with one error line,
 * and entries already written stay on disk.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace ELLADOR.Win
{
    /// <summary>
    /// 把一个文件夹打包成一个 gzip 文件, 或解开这样的文件.
    /// gzip 内的格式 (BinaryWriter): 条目数 (int), 然后每个条目: 相对路径 ('/' 分隔, string),
    /// 长度 (long, 文件夹为 -1), 文件内容.
    /// </summary>
    public class GZip
    {
        /// <summary>
        /// 把 dir 下匹配 pattern 的文件 (及空文件夹) 压缩到 destDir\destFile
        /// </summary>
        /// <param name="overwrite">目标文件已存在时覆盖, 否则抛出 IOException</param>
        public void Compress(string dir, string pattern, SearchOption option, string destDir, string destFile, bool overwrite)
        {
            // Trailing separators are trimmed so that RelativePath can skip exactly one separator
            // after root: root "C:\data" and file "C:\data\sub\a.txt" give "sub/a.txt".
            string root = Path.GetFullPath(dir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string dest = Path.GetFullPath(Path.Combine(destDir, destFile));

            // Drops the destination file, compared case-insensitively, so an archive written
            // inside dir does not pack itself.
            string[] files = Array.FindAll(Directory.GetFiles(root, pattern, option),
                f => !string.Equals(Path.GetFullPath(f), dest, StringComparison.OrdinalIgnoreCase));
            // A top-directory-only search writes no directory entries, so its empty subfolders are
            // not kept.
            string[] dirs = option == SearchOption.AllDirectories
                ? Directory.GetDirectories(root, "*", option) : new string[0];

            Directory.CreateDirectory(destDir);
            // Without overwrite, FileMode.CreateNew throws IOException when the target already
            // exists.
            using (FileStream fs = new FileStream(dest, overwrite ? FileMode.Create : FileMode.CreateNew))
            using (GZipStream gz = new GZipStream(fs, CompressionMode.Compress))
            using (BinaryWriter bw = new BinaryWriter(gz, Encoding.UTF8))
            {
                // The count covers both lists and is written before any entry, because Decompress
                // reads exactly this many.
                bw.Write(dirs.Length + files.Length);
                foreach (string d in dirs)
                {
                    bw.Write(RelativePath(root, d));
                    // A length of -1 marks a directory entry, which has no data bytes after it.
                    bw.Write(-1L);
                }
                foreach (string f in files)
                {
                    // Each file is read whole into memory before its entry is written.
                    byte[] data = File.ReadAllBytes(f);
                    bw.Write(RelativePath(root, f));
                    bw.Write((long)data.Length);
                    bw.Write(data);
                }
            }
        }

        /// <summary>
        /// 把 srcDir\file 解压到 destDir, 出错的条目记在结果的 Errors 中
        /// </summary>
        public GZipResult Decompress(string srcDir, string destDir, string file)
        {
            GZipResult result = new GZipResult();
            // Ends with a separator so entry names can be appended directly.
            string root = Path.GetFullPath(destDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                + Path.DirectorySeparatorChar;
            try
            {
                using (FileStream fs = new FileStream(Path.Combine(srcDir, file), FileMode.Open, FileAccess.Read))
                using (GZipStream gz = new GZipStream(fs, CompressionMode.Decompress))
                using (BinaryReader br = new BinaryReader(gz, Encoding.UTF8))
                {
                    int count = br.ReadInt32();
                    for (int i = 0; i < count; i++)
                    {
                        string name = br.ReadString();
                        long length = br.ReadInt64();
                        // A short read means the archive is cut off. It is thrown to the outer
                        // catch, which ends the loop, since the following entries cannot be
                        // located.
                        byte[] data = length >= 0 ? br.ReadBytes((int)length) : null;
                        if (data != null && data.Length != length)
                            throw new EndOfStreamException(name);

                        // Entry names always use '/', which is turned into this system's separator
                        // before GetFullPath normalises the path.
                        string path = Path.GetFullPath(root + name.Replace('/', Path.DirectorySeparatorChar));
                        try
                        {
                            if (data == null)
                                Directory.CreateDirectory(path);
                            else
                            {
                                // The parent is created because a file entry need not come after
                                // an entry for its folder; top-level-only archives have none.
                                Directory.CreateDirectory(Path.GetDirectoryName(path));
                                File.WriteAllBytes(path, data);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The entry's data has already been read, so the stream is at the next
                            // entry and the loop can go on.
                            result.Errors.AppendLine(name + ": " + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers a missing or unreadable archive, bad gzip data and a truncated entry; the
                // error is reported under the archive's name.
                result.Errors.AppendLine(file + ": " + ex.Message);
            }
            return result;
        }

        private static string RelativePath(string root, string path)
        {
            // Assumes path lies under root and converts its separators to '/' for the archive
            // format.
            return Path.GetFullPath(path).Substring(root.Length + 1).Replace(Path.DirectorySeparatorChar, '/');
        }
    }
}
