using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;

using ELLADOR.KeepMoney.Configuration;
using ELLADOR.Utility;
using ELLADOR.Win;

namespace ELLADOR.KeepMoney.Util
{
    class ArgsUtil
    {
        public static void Help()
        {
            StringBuilder sb=new StringBuilder();
            // Usage text shown in a message box, since the program is a Windows Forms app.
            sb.Append("keepmoney [ -Compress ] [ -Decompress ] [ - LanToLng ] [ -LanToXml ] fileNameOrPathName");
            sb.Append("\r\n\r\n");
            sb.Append("-Compress 压缩指定文件夹.");
            sb.Append("\r\n");
            sb.Append("-Decompress 解压指定文件夹.");
            sb.Append("\r\n");
            sb.Append("-LanToLng 压缩语言文件,以 .lng 扩展名结尾.");
            sb.Append("\r\n");
            sb.Append("-LanToXml 解压语言文件,以 .xml 扩展名结尾.");
            sb.Append("\r\n");
            sb.Append("-Compress 压缩指定文件夹");
            MessageBox.Show(sb.ToString());
        }

        /// <summary>
        /// 压缩 path 文件夹
        /// </summary>
        /// <param name="path"></param>
        public static void CompressFolder(string path)
        {
            GZip gzip = new GZip();
            // Packs every file under path, subfolders included, into compress.gz in the
            // application folder.
            gzip.Compress(path, "*.*", SearchOption.AllDirectories, AppDefines.appPath, "compress.gz", true);

        }
        public static void DecompressFolder(string path)
        {
            GZip gzip = new GZip();

            // Only .gz files directly in path are handled; each one is unpacked into path itself.
            string[] fileList = Directory.GetFiles(path, "*.gz");
            foreach (string file in fileList)
            {
                // The archive is deleted after it is unpacked without errors, so running this
                // twice does not unpack the same files again; one with errors is kept.
                if (gzip.Decompress(path, path, Path.GetFileName(file)).Errors.Length == 0)
                    File.Delete(file);
            }
        }

        /// <summary>
        /// 把 path 文件夹中的语言文件 (.xml) 压缩为 .lng
        /// </summary>
        /// <param name="path"></param>
        public static void LanToLng(string path)
        {
            // Each .xml directly in path becomes a gzip .lng of the same name, as
            // Translate.LoadFromFile reads it; the .xml is then deleted.
            foreach (string file in Directory.GetFiles(path, "*.xml"))
            {
                File.WriteAllBytes(Path.ChangeExtension(file, ".lng"), MemUtil.Compress(File.ReadAllBytes(file)));
                File.Delete(file);
            }
        }

        /// <summary>
        /// 把 path 文件夹中的语言文件 (.lng) 解压为 .xml
        /// </summary>
        /// <param name="path"></param>
        public static void LanToXml(string path)
        {
            // Each .lng directly in path is unpacked into an .xml of the same name; the .lng is
            // then deleted.
            foreach (string file in Directory.GetFiles(path, "*.lng"))
            {
                File.WriteAllBytes(Path.ChangeExtension(file, ".xml"), MemUtil.Decompress(File.ReadAllBytes(file)));
                File.Delete(file);
            }
        }

    }
}
