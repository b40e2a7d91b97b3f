/*
 * Downloads a page of currency exchange rates and parses its first table into a static list of
 * name and rate strings, plus the date text shown beside them. The list is filled on the first
 * read of GetExchangeField while it is empty, or on each Init. Each download clears and refills
 * the same list, while a failed download or a short page keeps the previous entries.
 */
using System.Collections.Generic;
using System.Net;
using System.Text;
using ELLADOR.KeepMoneyLibrary.Util;

namespace ELLADOR.KeepMoneyLibrary.Data {
    internal class ExchangeField {
        private static string day = string.Empty;

        private static List<ExchangeField> fields = new List<ExchangeField>();

        private string name = string.Empty;
        private string flag = string.Empty;
        /// <summary>
        /// Rates stay strings as read from the page; Flag is always empty for downloaded entries.
        /// </summary>
        private string rate = "1";

        public static string UpdateDay {
            get {
                return day;
            }
        }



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
            string page;
            // Decoded with the system default code page, so the text depends on the machine's
            // locale. A failed download leaves the list as it is.
            try { page = Encoding.Default.GetString(myWebClient.DownloadData("http://data.bank.hexun.com/ll/rmbhl.aspx")); }
            catch (WebException) { return; }
            finally { myWebClient.Dispose(); }
            // A page under 100 characters is taken as failed and leaves the list as it is.
            if (page.Length < 100)
                return;
            try {
                int start;
                int end;
                // Cuts the text at a marker div, then takes its first table row as column headers
                // and the next row as values.
                start = page.IndexOf("<div class=\"dzMain\">");
                page = page.Remove(0, start);
                start = page.IndexOf("<tr");
                end = page.IndexOf("</tr") + 6;
                string headerRow = page.Substring(start, end - start);
                page = page.Remove(0, end);
                start = page.IndexOf("<tr");
                end = page.IndexOf("</tr");
                string valueRow = page.Substring(start, end - start);
                // Cleared only after both rows are found; an exception in the loop below leaves
                // the entries added so far.
                es.Clear();

                string[] headers = headerRow.Split(new string[] { "</th>" }, System.StringSplitOptions.RemoveEmptyEntries);
                string[] cells = valueRow.Split(new string[] { "</td>" }, System.StringSplitOptions.RemoveEmptyEntries);
                for (int i = 1; i < cells.Length; i++) {
                    // Each cell keeps only the text after its last '>', e.g. "<td class=a>6.83"
                    // gives "6.83"; value cell i pairs with header i.
                    es.Add(new ExchangeField(headers[i].Remove(0, headers[i].LastIndexOf(">") + 1), "", cells[i].Remove(0, cells[i].LastIndexOf(">") + 1)));
                }
                // Cell 0 of the value row holds the date text, not a rate, which is why the loop
                // starts at 1.
                day = cells[0].Remove(0, cells[0].LastIndexOf(">") + 1);
            } catch {
            }
        }
    }
}
