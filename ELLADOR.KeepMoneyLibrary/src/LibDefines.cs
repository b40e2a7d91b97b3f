/*
 * Holds mutable static settings for number precision, decimal places, sign display and the date
 * format string.
 */
using System.Data.Sql;

namespace ELLADOR.KeepMoneyLibrary
{
    public class LibDefines
    {
        public static int precision = 4;
        public static int decimalDigits = 2;
        public static bool showPlus = false;
        public static bool showMinus = false;
        public static string dataTimeFormat = "yyyy-MM-dd  dddd";
    }
}
