/*
 * Holds the four Properties texts of a language file, each an empty string when absent.
 */
namespace ELLADOR.Translation
{
    /// <summary>
    /// 语言文件的说明
    /// </summary>
    public class TranslateProperties
    {
        public string NameNative = string.Empty;
        public string ApplicationVersion = string.Empty;
        public string AuthorName = string.Empty;
        public string AuthorContact = string.Empty;
    }
}
