/*
 * Holds string helpers: a UTF-8 encoding without BOM, a version string packed into one comparable
 * number, and newline normalisation.
 */
using System;
using System.Text;

namespace ELLADOR.Utility
{
    public static class StrUtil
    {
        public static readonly Encoding Utf8 = new UTF8Encoding(false);

        /// <summary>
        /// "a.b.c.d" 转为 ulong, 每段占 16 位, 以便版本号按数字比较
        /// </summary>
        public static ulong GetVersion(string version)
        {
            string[] parts = version.Trim().Split('.');
            ulong result = 0;
            for (int i = 0; i < 4; i++)
            {
                ushort part = 0;
                if (i < parts.Length)
                    ushort.TryParse(parts[i].Trim(), out part);
                // Each part fills 16 bits, so "1.2.3" gives 0x0001000200030000. Missing,
                // non-numeric or over-65535 parts count as 0, and parts after the fourth are
                // ignored.
                result = (result << 16) | part;
            }
            return result;
        }

        /// <summary>
        /// 统一换行符: windows 为 true 时用 "\r\n", 否则用 "\n"
        /// </summary>
        public static string NormalizeNewLines(string str, bool windows)
        {
            // CRLF is folded first; otherwise a CRLF pair would become two newlines once lone CRs
            // are replaced.
            str = str.Replace("\r\n", "\n").Replace('\r', '\n');
            return windows ? str.Replace("\n", "\r\n") : str;
        }
    }
}
