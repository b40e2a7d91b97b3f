/*
 * Loads and saves the application settings as XML in KeepMoney.config.xml under
 * AppDefines.appPath. Loading falls back to a default AppConfigEx, while saving lets write errors
 * propagate.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Xml.Serialization;

namespace ELLADOR.KeepMoney.Configuration
{
	internal sealed class AppSerializer
    {
        public static AppConfigEx LoadConfig()
        {
            AppConfigEx appConfigEx = null;
            XmlSerializer serializer = new XmlSerializer(typeof(AppConfigEx));
            FileStream fileStream = null;
            try
            {
                // The path is built by plain concatenation, so appPath must end with a directory
                // separator.
                fileStream = new FileStream(AppDefines.appPath + "KeepMoney.config.xml", FileMode.Open, FileAccess.Read, FileShare.Read);
                appConfigEx = (AppConfigEx)serializer.Deserialize(fileStream);
                fileStream.Dispose();
            }
            catch (Exception)
            {
                if (fileStream != null) fileStream.Dispose();
                // Any failure, such as a missing file or malformed XML, yields a fresh default
                // configuration instead of an error.
                appConfigEx = new AppConfigEx();
            }
            fileStream = null;
            return appConfigEx;
        }

        public static bool SaveConfig(AppConfigEx appConfigEx)
        {
            XmlSerializer xs = new XmlSerializer(typeof(AppConfigEx));
            // FileMode.Create truncates an existing file, so a failed serialize can leave it
            // partly written.
            Stream stream = new FileStream(AppDefines.appPath + "KeepMoney.config.xml", FileMode.Create);
            XmlWriterSettings settings = new XmlWriterSettings();
            // Passing false omits the byte order mark.
            settings.Encoding = new UTF8Encoding(false);
            settings.Indent = true;
            settings.IndentChars = ("\t");
            XmlWriter writer = XmlWriter.Create(stream, settings);
            try
            {
                xs.Serialize(writer, appConfigEx);
                writer.Close();
            }
            finally
            {
                // The file is closed even when writing fails.
                stream.Close();
            }
            // Reached only when nothing threw, so callers never see false.
            return true;
        }
    }
}
