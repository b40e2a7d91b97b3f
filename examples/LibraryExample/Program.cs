using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ELLADOR.KeepMoneyLibrary.Data;
using ELLADOR.KeepMoneyLibrary.Util;

namespace LibraryExample
{
	/// <summary>
	/// Opens (or creates) the .kmd file named by the argument, adds one income entry, prints the
	/// entries and purse balances, and saves the file as plain XML.
	/// </summary>
	internal class Program
	{
		private static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.WriteLine("usage: LibraryExample.exe file.kmd");
				return 1;
			}
			string file = args[0];
			KMData data = new KMData(file, !File.Exists(file));

			// The caches must be filled before entries are added: the entry list is read from the
			// file only while it is empty.
			BankField wallet = BankField.GetBankField[0];
			GroupField income = GroupField.GetGroupField.Find(gf => gf.IorE);
			List<EntryField> entries = EntryField.GetEntryField;

			EntryField entry = new EntryField(income.Id, wallet.Id, DateTime.Today, 100m, KMDEntryType.Normal);
			entry.columnName = "示例收入";
			entry.AddRowToDataTable();
			Console.WriteLine("added: {0} {1} {2} {3}", entry.columnDate, entry.columnGroupName, entry.columnName, entry.Money);

			Console.WriteLine("entries:");
			foreach (EntryField ef in entries)
				Console.WriteLine("  {0,4} {1} {2} {3} {4} {5}", ef.Id, ef.columnDate, ef.columnGroupName, ef.columnBankName, ef.columnName, ef.Money);
			Console.WriteLine("purses:");
			foreach (BankField bf in BankField.GetBankField)
				Console.WriteLine("  {0} {1}", bf.Name, bf.Balance);

			data.WriteXml(file, XmlWriteMode.WriteSchema);
			data.Close();
			Console.WriteLine("saved " + file);
			return 0;
		}
	}
}
