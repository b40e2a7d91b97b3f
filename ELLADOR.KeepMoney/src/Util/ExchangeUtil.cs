/*
 * Fetches a web page of RMB exchange rates and cuts out the header row and the first data row of
 * the table after a marked div. It stores the first cell as the rate date in
 * AppDefines.exchangeDay and refills the given list with one ExchangeField per remaining cell,
 * paired with its header.
 */
using System;
using System.Collections.Generic;

using System.Text;
using System.Net;
using ELLADOR.KeepMoney.Configuration;
using ELLADOR.KeepMoney.Data;

namespace ELLADOR.KeepMoney.Util
{
    class ExchangeUtil
    {
        /// <summary>
        /// 下载汇率
        /// 资料来源：和讯网
        /// </summary>
        public static void DownloadExchange(List<ExchangeField> es)
        {
            // Downloads synchronously. A network failure leaves the list unchanged.
            WebClient web = new WebClient();
            string text;
            try { text = Encoding.Default.GetString(web.DownloadData("http://data.bank.hexun.com/ll/rmbhl.aspx")); }
            catch (WebException) { return; }
            finally { web.Dispose(); }

            // Replies under 100 characters count as no data and leave the list untouched.
            if (text.Length < 100)
                return;

            try
            {
                // If the marker is missing, IndexOf gives -1 and Remove throws, which the empty
                // catch swallows before the list is cleared.
                int start = text.IndexOf("<div class=\"dzMain\">");
                text = text.Remove(0, start);
                start = text.IndexOf("<tr");
                int end = text.IndexOf("</tr") + 6;
                string textTitle = text.Substring(start, end - start);
                text = text.Remove(0, end);

                start = text.IndexOf("<tr");
                end = text.IndexOf("</tr");

                string textRow = text.Substring(start, end - start);

                es.Clear();

                string[] titles = textTitle.Split(new string[] { "</th>" }, StringSplitOptions.RemoveEmptyEntries);


                string[] cells = textRow.Split(new string[] { "</td>" }, StringSplitOptions.RemoveEmptyEntries);

                // 更新日期
                AppDefines.exchangeDay = cells[0].Remove(0, cells[0].LastIndexOf(">") + 1);

                // Index 0 holds the date, so fields start at 1 and pair title i with cell i. If
                // the header has fewer cells, titles[i] throws and the cleared list keeps only the
                // fields added so far.
                for (int i = 1; i < cells.Length; i++)
                {
                    es.Add(new ExchangeField(titles[i].Remove(0, titles[i].LastIndexOf(">") + 1), "", cells[i].Remove(0, cells[i].LastIndexOf(">") + 1)));
                }
            }
            catch
            {
            }
        }
    }
}
