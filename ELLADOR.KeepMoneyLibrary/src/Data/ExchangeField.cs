using System.Collections.Generic;
using System.Net;
using System.Text;
using ELLADOR.KeepMoneyLibrary.Util;

namespace ELLADOR.KeepMoneyLibrary.Data {
    /// <summary>
    /// Holds one currency column of today's rate table scraped from a web page; rates are kept as
    /// text as found.
    /// </summary>
    internal class ExchangeField {
        private static string day = string.Empty;

        private static List<ExchangeField> fields = new List<ExchangeField>();

        private string name = string.Empty;
        private string flag = string.Empty;
        private string rate = "1";

        public static string UpdateDay {
            get {
                return day;
            }
        }



        /// <summary>
        /// Downloads on first use; if the download or parse fails the list stays empty and every
        /// read tries again.
        /// </summary>
        public static List<ExchangeField> GetExchangeField {
            get {
                if (fields.Count == 0)
                    DownloadExchange(fields);
                return fields;
            }
        }


        public static void Init() {
            DownloadExchange(fields);
        }

        public ExchangeField(string name, string flag, string rate) {
            this.name = name;
            this.flag = flag;
            this.rate = rate;
        }

        public string Name {
            get {
                return name;
            }

            set {
                name = value;
            }
        }

        public string Flag {
            get {
                return flag;
            }

            set {
                flag = value;
            }
        }

        public string Rate {
            get {
                return rate;
            }

            set {
                rate = value;
            }
        }

        private static void DownloadExchange(List<ExchangeField> es) {
            //下载数据
            WebClient myWebClient = new WebClient();
            string strr;
            // Decoded with the system default code page, so the text depends on the machine's
            // locale. A failed download leaves the list as it is.
            try { strr = Encoding.Default.GetString(myWebClient.DownloadData("http://data.bank.hexun.com/ll/rmbhl.aspx")); }
            catch (WebException) { return; }
            finally { myWebClient.Dispose(); }
            // A very short reply is treated as no data and leaves the existing list untouched.
            if (strr.Length < 100)
                return;
            try {
                int st;
                int en;
                // The first row after the main block holds the headers and the second holds the
                // values; both are cut up to their closing tag.
                st = strr.IndexOf("<div class=\"dzMain\">");
                strr = strr.Remove(0, st);
                st = strr.IndexOf("<tr");
                en = strr.IndexOf("</tr") + 6;
                string item = strr.Substring(st, en - st);
                strr = strr.Remove(0, en);
                st = strr.IndexOf("<tr");
                en = strr.IndexOf("</tr");
                string value = strr.Substring(st, en - st);
                // The list is cleared only after both rows were found, so a page without them
                // keeps the old rates.
                es.Clear();

                string[] item2 = item.Split(new string[] { "</th>" }, System.StringSplitOptions.RemoveEmptyEntries);
                string[] value2 = value.Split(new string[] { "</td>" }, System.StringSplitOptions.RemoveEmptyEntries);
                // Column 0 of the values row holds the date rather than a rate, so pairing starts
                // at 1; the text after the last '>' of each cell is kept.
                for (int s = 1; s < value2.Length; s++) {
                    es.Add(new ExchangeField(item2[s].Remove(0, item2[s].LastIndexOf(">") + 1), "", value2[s].Remove(0, value2[s].LastIndexOf(">") + 1)));
                }
                day = value2[0].Remove(0, value2[0].LastIndexOf(">") + 1);
            } catch {
            }
        }
    }
}
