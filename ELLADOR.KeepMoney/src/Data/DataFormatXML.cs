/*
 * Imports and exports money entries as an indented XML file whose Entrys root holds one Entry
 * element per entry. ExportFile writes each entry's date, name, amount, group and purse names, tag
 * and note. ImportFile reads the same elements back and maps each group and purse name onto the
 * current data's rows, so a file written by one is read by the other. Both sides use one fixed
 * date pattern and XmlConvert for the amount, so the file does not depend on the machine's
 * culture.
 */
using ELLADOR.KeepMoney.Configuration;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

namespace ELLADOR.KeepMoney.Data
{
    /// <summary>
    /// The program's own XML format: one Entry element per entry, holding its date, name, amount,
    /// group, purse, tag and note. Groups and purses are written by name.
    /// </summary>
    internal class DataFormatXML : IDataFormat
    {
        private const string dateFormat = "yyyy-MM-dd HH:mm:ss";

        public string Name
        {
            get
            {
                return "KeepMoney XML 格式";
            }
        }
        public string Extension
        {
            get
            {
                return "(*.xml)|*.xml";
            }
        }
        public string ExampleUrl
        {
            get
            {
                return AppDefines.webSite + "/help/use/KMDataFormat.html";
            }
        }

        /// <summary>
        /// The entries are returned new and not yet added. A group or purse whose name is unknown
        /// becomes the default one.
        /// </summary>
        public List<EntryField> ImportFile(string file)
        {
            List<EntryField> list = new List<EntryField>();
            // Looked up once before the loop and used for every purse name that the data does not
            // know.
            BankField defaultBank = BankField.GetBankField.Find((BankField bf) => { return bf.Default; });
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                foreach (XmlNode node in doc.SelectNodes("/Entrys/Entry"))
                {
                    decimal money = XmlConvert.ToDecimal(node["Money"].InnerText);
                    // Income depends on the sign alone: 12.5 picks an income group, while -12.5
                    // and 0 both pick an expense group.
                    bool income = money > 0;
                    string groupName = node["Group"].InnerText;
                    string bankName = node["Purse"].InnerText;

                    // A group must match both name and direction, so an income group and an
                    // expense group with the same name are kept apart.
                    GroupField group = GroupField.GetGroupField.Find((GroupField gf) => { return gf.Name == groupName && gf.IorE == income; });
                    if (group == null)
                        group = GroupField.GetDefaultGroup(income);
                    BankField bank = BankField.GetBankField.Find((BankField bf) => { return bf.Name == bankName; });
                    if (bank == null)
                        bank = defaultBank;

                    EntryField entryField = new EntryField(group.Id);
                    entryField.BankId = bank.Id;
                    entryField.Money = money;
                    // Only the exact pattern that ExportFile writes will parse; anything else
                    // throws, and the catch below ends the loop.
                    entryField.Date = DateTime.ParseExact(node["Date"].InnerText, dateFormat, CultureInfo.InvariantCulture);
                    entryField.columnName = node["Name"].InnerText;
                    entryField.columnTag = node["Tag"].InnerText;
                    entryField.columnNote = node["Note"].InnerText;
                    list.Add(entryField);
                }
            }
            catch
            {
                // Entries read before the bad one are still returned, as with the CSV format.
                System.Windows.Forms.MessageBox.Show("文件格式异常");
            }
            return list;
        }

        public void ExportFile(List<EntryField> fields, string file)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // UTF-8 without a byte-order mark.
            settings.Encoding = new UTF8Encoding(false);
            // Disposing the writer flushes and closes the file even if a write throws; unlike in
            // ImportFile, errors here reach the caller.
            using (XmlWriter writer = XmlWriter.Create(file, settings))
            {
                writer.WriteStartElement("Entrys");
                foreach (EntryField field in fields)
                {
                    writer.WriteStartElement("Entry");
                    writer.WriteElementString("Date", field.Date.ToString(dateFormat, CultureInfo.InvariantCulture));
                    writer.WriteElementString("Name", field.columnName);
                    writer.WriteElementString("Money", XmlConvert.ToString(field.Money));
                    // Groups and purses are written by name, not by id, which lets ImportFile
                    // match them against another data file.
                    writer.WriteElementString("Group", field.columnGroupName);
                    writer.WriteElementString("Purse", field.columnBankName);
                    writer.WriteElementString("Tag", field.columnTag);
                    writer.WriteElementString("Note", field.columnNote);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }
    }
}
