using System;
using System.Data;
using System.Linq;
using TelreRo.TrainingManager.BLL;

namespace TelreRo.TrainingManager.Example
{
	/// <summary>
	/// Runs one export and prints its table: TELRERO_CONNECTION names the database, the arguments the
	/// record type and, optionally, a folder to save the file attachments in.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.Error.WriteLine("usage: mono TelreRo.TrainingManager.Example.exe \"<record type>\" [attachment folder]");
				return 2;
			}
			string connectionString = Environment.GetEnvironmentVariable("TELRERO_CONNECTION") ?? "Host=127.0.0.1;Username=postgres;Database=telrero";
			ExportDataSource export = new ExportDataSource(connectionString);
			export.SelectedRecordType = args[0];
			export.GetData();
			Console.WriteLine(string.Join("\t", export.DataSource.Columns.Cast<DataColumn>().Select(column => column.ColumnName)));
			foreach (DataRow row in export.DataSource.Rows)
			{
				Console.WriteLine(string.Join("\t", row.ItemArray));
			}
			if (args.Length > 1)
			{
				export.ExportFileAttachments(args[1]);
			}
			return 0;
		}
	}
}
