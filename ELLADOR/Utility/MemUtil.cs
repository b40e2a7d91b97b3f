/*
 * Compresses and decompresses whole byte arrays with gzip in memory. Decompress pumps the
 * GZipStream through CopyStream into a MemoryStream.
 */
using System.IO;
using System.IO.Compression;

namespace ELLADOR.Utility
{
    public static class MemUtil
    {
        public static void CopyStream(Stream source, Stream dest)
        {
            byte[] buffer = new byte[4096];
            int read;
            // Read returns 0 only at end of stream. Short reads are written as they come, in
            // chunks of up to 4096 bytes.
            while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
                dest.Write(buffer, 0, read);
        }

        /// <summary>
        /// GZip 压缩
        /// </summary>
        public static byte[] Compress(byte[] data)
        {
            MemoryStream ms = new MemoryStream();
            // Disposing the GZipStream writes the gzip trailer into ms before ToArray; ToArray
            // still works on the closed MemoryStream.
            using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress))
                gz.Write(data, 0, data.Length);
            return ms.ToArray();
        }

        /// <summary>
        /// GZip 解压
        /// </summary>
        public static byte[] Decompress(byte[] data)
        {
            using (GZipStream gz = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (MemoryStream ms = new MemoryStream())
            {
                CopyStream(gz, ms);
                return ms.ToArray();
            }
        }
    }
}
