/*
 * Reads a comma-separated card statement into a list of EntryField records, one per data line
 * after a skipped header row. A row is an expense when column 3 has text; otherwise it is an
 * income read from column 4. A quoted amount that Split cuts at its comma is joined back from the
 * next cell. Every entry gets the default bank and the default income or expense group, looked up
 * once before reading. An exception while reading shows a message box and returns the entries
 * parsed so far. Export only shows a message.
 */
using ELLADOR.KeepMoney.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ELLADOR.KeepMoney.Data
{
	internal class DataFormatGDB : IDataFormat
	{
		public string Name
		{
			get
			{
				return "广发银行信用卡 CSV 格式";
			}
		}
        public string Extension
        {
            get
            {
                return "(*.csv)|*.csv";
            }
        }
		public string ExampleUrl
		{
			get
			{
				return "http://downloads.example/download/example/gdb.rar";
			}
		}
		public List<EntryField> ImportFile(string file)
		{
			List<EntryField> list = new List<EntryField>();
			// A missing file gives an empty list and shows no message.
			if (!File.Exists(file))
			{
				return list;
			}
			int defaultBankId = BankField.GetBankField.Find((BankField bf)=>{
                    return bf.Default;
				}).Id;
			int incomeGroupId = GroupField.GetDefaultGroup(true).Id;
			int expenseGroupId = GroupField.GetDefaultGroup(false).Id;
			try
			{
				StreamReader streamReader = new StreamReader(file, Encoding.Default);
				// Discards the header row before the data loop starts.
				streamReader.ReadLine();
				string line;
				using (streamReader)
				while ((line = streamReader.ReadLine()) != null)
				{
					string[] cells = line.Split(new char[]
					{
						','
					});
					string expenseCell = cells[3];
					EntryField entryField;
					string amount;
					// A cell holding only quotes or spaces counts as empty, so the row falls
					// through to the income branch.
					if (!string.IsNullOrEmpty(expenseCell.Replace("\"", "").Trim()))
					{
						entryField = new EntryField(expenseGroupId);
						// An amount with a thousands separator is quoted, so Split(',') cuts it in
						// two. For example, "1,234.50" becomes "\"1" and "234.50\"", and joining
						// cells[3] and cells[4] gives back 1234.50.
						if (expenseCell.EndsWith("\""))
						{
							amount = expenseCell.Replace("\"", "").Trim();
						}
						else
						{
							amount = (cells[3] + cells[4]).Replace("\"", "").Trim();
						}
					}
					else
					{
						entryField = new EntryField(incomeGroupId);
						amount = cells[4];
						// An income cell is used as it is unless it opens a quote without closing
						// it. For example, "\"2" and "500.00\"" join into 2500.00.
						if (!amount.StartsWith("\"") || amount.EndsWith("\""))
						{
							amount = amount.Replace("\"", "").Trim();
						}
						else
						{
							amount = (cells[4] + cells[5]).Replace("\"", "").Trim();
						}
					}
					// Both parses use the current culture. A value that fails to parse throws into
					// the catch below and ends the whole import.
					entryField.Money = decimal.Parse(amount);
					entryField.Date = DateTime.Parse(cells[0]);
					entryField.columnName = cells[2];
					// The note is read from the last cell, so a split amount does not shift it.
					entryField.columnNote = cells[cells.Length - 1];
					entryField.BankId = defaultBankId;
					list.Add(entryField);
				}
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("文件格式异常");
			}
			return list;
		}
		public void ExportFile(List<EntryField> fields, string file)
		{
			System.Windows.Forms.MessageBox.Show(LanguageUtil.功能不支持);
		}
	}
}
