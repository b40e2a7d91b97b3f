/*
 * Provides path string helpers that accept both '\' and '/' as separators, whatever the current
 * system's separator is.
 */
using System.IO;

namespace ELLADOR.Utility
{
    public static class UrlUtil
    {
        /// <summary>
        /// 把路径中的 '\' 和 '/' 换成本系统的目录分隔符
        /// </summary>
        public static string ConvertSeparators(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// 路径所在的文件夹 (最后一个分隔符之前的部分)
        /// </summary>
        /// <param name="appendTerminatingChar">结果以目录分隔符结尾</param>
        /// <param name="ensureValidDirSpec">根目录 ("C:", "") 补上分隔符</param>
        public static string GetFileDirectory(string path, bool appendTerminatingChar, bool ensureValidDirSpec)
        {
            // With no separator the path is returned unchanged, not as an empty directory.
            int index = path.LastIndexOfAny(new char[] { '\\', '/' });
            if (index < 0)
                return path;

            string dir = path.Substring(0, index);
            // "C:\a.txt" gives "C:", and with ensureValidDirSpec "C:\"; "/a.txt" gives "" and then
            // "/". The separator added is the one found in the path, not the system's.
            if (appendTerminatingChar || (ensureValidDirSpec && (dir.Length == 0 || dir.EndsWith(":"))))
                dir += path[index];
            return dir;
        }
    }
}
