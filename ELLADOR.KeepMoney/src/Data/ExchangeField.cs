/*
 * Keeps one shared static list of exchange entries, each a name, flag and rate kept as strings.
 * GetExchangeField hands the list to ExchangeUtil.DownloadExchange only while it is empty, while
 * Init hands it over on every call.
 */
using System.Collections.Generic;
using ELLADOR.KeepMoney.Util;

namespace ELLADOR.KeepMoney.Data {
    class ExchangeField {

        public static List<ExchangeField> GetExchangeField{
            get {
                // If the list is still empty afterwards, the next read tries again.
                if (fields.Count == 0)
                    ExchangeUtil.DownloadExchange(fields);
                return fields;
            }
        }

        private static List<ExchangeField> fields = new List<ExchangeField>();

        public static void Init() {
            ExchangeUtil.DownloadExchange(fields);
        }

        private string name = string.Empty;
        private string flag = string.Empty;
        private string rate = "1";

        public ExchangeField(string name, string flag, string rate) {
            this.name = name;
            this.flag = flag;
            this.rate = rate;
        }

        public string Name {
            get { return name; }
            set { name = value; }
        }

        public string Flag {
            get { return flag; }
            set { flag = value; }
        }

        public string Rate {
            get { return rate; }
            set { rate = value; }
        }
    }
}
