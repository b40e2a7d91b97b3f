/*
 * Holds one path or URL for IOConnection.OpenRead; FromPath wraps a string in a new instance.
 */
namespace ELLADOR.IO
{
    /// <summary>
    /// 一个 URL 或本地路径
    /// </summary>
    public class IOConnectionInfo
    {
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string path = string.Empty;

        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        public static IOConnectionInfo FromPath(string path)
        {
            IOConnectionInfo ioc = new IOConnectionInfo();
            ioc.Path = path;
            return ioc;
        }
    }
}
