using System;
using System.Data;
using System.Globalization;

namespace TelreRo.Common
{
	public static class Utilities
	{
		/// <summary>
		/// Each DateTime column becomes a text column of the same name and place, "yyyy-MM-dd HH:mm:ss";
		/// null values stay null.
		/// </summary>
		public static void ConvertDateTimeColumnsToTextFormat(ref DataTable table)
		{
			for (int i = 0; i < table.Columns.Count; i++)
			{
				if (table.Columns[i].DataType == typeof(DateTime))
				{
					ConvertColumn(table.Columns[i], typeof(string), value => ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
				}
			}
		}

		/// <summary>
		/// Replaces the column by one of the given type, of the same name and place, holding the converted
		/// values; null values stay null.
		/// </summary>
		public static void ConvertColumn(DataColumn column, Type dataType, Converter<object, object> convert)
		{
			DataTable table = column.Table;
			DataColumn converted = table.Columns.Add(column.ColumnName + "_converted", dataType);
			foreach (DataRow row in table.Rows)
			{
				if (!row.IsNull(column))
				{
					row[converted] = convert(row[column]);
				}
			}
			int ordinal = column.Ordinal;
			table.Columns.Remove(column);
			converted.ColumnName = column.ColumnName;
			converted.SetOrdinal(ordinal);
		}

		/// <summary>
		/// The named date columns, stored as UTC, become local time; null values stay null.
		/// </summary>
		public static void ConvertUTCToLocalTime(DataTable table, params string[] columnNames)
		{
			foreach (DataRow row in table.Rows)
			{
				foreach (string columnName in columnNames)
				{
					if (!row.IsNull(columnName))
					{
						row[columnName] = ((DateTime)row[columnName]).ToLocalTime();
					}
				}
			}
		}
	}
}
