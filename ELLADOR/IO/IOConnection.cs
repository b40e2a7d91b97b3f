using System;
using System.IO;
using System.Net;

namespace ELLADOR.IO
{
    public static class IOConnection
    {
        /// <summary>
        /// http/https 通过 WebRequest 读取 (使用默认代理), 其他当作本地文件
        /// </summary>
        public static Stream OpenRead(IOConnectionInfo ioc)
        {
            if (ioc.Path.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ||
                ioc.Path.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                WebRequest request = WebRequest.Create(ioc.Path);
                return request.GetResponse().GetResponseStream();
            }
            // FileShare.Read lets other readers open the file, but no writer, while this stream is
            // open.
            return new FileStream(ioc.Path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }
    }
}
