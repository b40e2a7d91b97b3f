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
			if (!File.Exists(file))
			{
				return list;
			}
			// Every imported entry is assigned to the bank marked Default.
			int iD = BankField.GetBankField.Find((BankField bf)=>{
                    return bf.Default;
				}).Id;
			int iD2 = GroupField.GetDefaultGroup(true).Id;
			int iD3 = GroupField.GetDefaultGroup(false).Id;
			try
			{
				StreamReader streamReader = new StreamReader(file, Encoding.Default);
				// The first line is a header row and is skipped.
				streamReader.ReadLine();
				string text;
				using (streamReader)
				while ((text = streamReader.ReadLine()) != null)
				{
					string[] array = text.Split(new char[]
					{
						','
					});
					// Column 3 holds one amount and column 4 the other. Whichever one is non-blank
					// decides the entry's group.
					string text2 = array[3];
					EntryField entryField;
					string text3;
					if (!string.IsNullOrEmpty(text2.Replace("\"", "").Trim()))
					{
						entryField = new EntryField(iD3);
						// An amount with a thousands separator is quoted, so Split(',') cuts it in
						// two. For example, "1,234.50" becomes "\"1" and "234.50\"", and joining
						// array[3] and array[4] gives back 1234.50.
						if (text2.EndsWith("\""))
						{
							text3 = text2.Replace("\"", "").Trim();
						}
						else
						{
							text3 = (array[3] + array[4]).Replace("\"", "").Trim();
						}
					}
					else
					{
						entryField = new EntryField(iD2);
						text3 = array[4];
						if (!text3.StartsWith("\"") || text3.EndsWith("\""))
						{
							text3 = text3.Replace("\"", "").Trim();
						}
						else
						{
							text3 = (array[4] + array[5]).Replace("\"", "").Trim();
						}
					}
					entryField.Money = decimal.Parse(text3);
					entryField.Date = DateTime.Parse(array[0]);
					entryField.columnName = array[2];
					// The note is read from the last column because a split amount shifts every
					// later index by one.
					entryField.columnNote = array[array.Length - 1];
					entryField.BankId = iD;
					list.Add(entryField);
				}
				streamReader.Dispose();
			}
			catch
			{
				// Entries parsed before the bad line are still returned, along with the message.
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
