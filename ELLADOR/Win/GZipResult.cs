using System.Text;

namespace ELLADOR.Win
{
    /// <summary>
    /// GZip.Decompress 的结果: Errors 为空表示全部成功
    /// </summary>
    public class GZipResult
    {
        private StringBuilder errors = new StringBuilder();

        public StringBuilder Errors
        {
            get { return errors; }
        }
    }
}
