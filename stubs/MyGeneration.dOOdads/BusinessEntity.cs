// Stand-in for MyGeneration.dOOdads, an outside ORM that no package registry serves: the entity base that
// the DAL classes derive from. It loads a table or view of PostgreSQL through Npgsql into a DataTable and
// walks its rows with a cursor. Only the members that the project calls are here.
using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;

namespace MyGeneration.dOOdads
{
	public abstract class BusinessEntity
	{
		private DataTable table;
		private int rowIndex;
		private DynamicQuery query;
		internal readonly List<WhereParameter> WhereParameters = new List<WhereParameter>();

		public string ConnectionString { get; set; }

		/// <summary>
		/// The table or view that LoadAll and Query.Load read.
		/// </summary>
		public string QuerySource { get; protected set; }

		public DynamicQuery Query
		{
			get { return query ?? (query = new DynamicQuery(this)); }
		}

		public DataView DefaultView
		{
			get { return table == null ? null : table.DefaultView; }
		}

		/// <summary>
		/// The row filter of DefaultView; the cursor walks only the rows that it keeps.
		/// </summary>
		public string Filter
		{
			get { return DefaultView.RowFilter; }
			set { DefaultView.RowFilter = value; }
		}

		public int RowCount
		{
			get { return table == null ? 0 : table.DefaultView.Count; }
		}

		/// <summary>
		/// The cursor's row: the first after a load or Rewind, null when nothing is loaded.
		/// </summary>
		protected DataRow DataRow { get; private set; }

		public bool LoadAll()
		{
			return Load(new NpgsqlCommand("SELECT * FROM \"" + QuerySource + "\""));
		}

		public bool LoadFromRawSql(string rawSql)
		{
			return Load(new NpgsqlCommand(rawSql));
		}

		/// <summary>
		/// The where parameter of a column, made on first use; Query.Load selects by all of them.
		/// </summary>
		protected WhereParameter Parameter(string columnName)
		{
			WhereParameter parameter = WhereParameters.Find(p => p.ColumnName == columnName);
			if (parameter == null)
			{
				parameter = new WhereParameter(columnName);
				WhereParameters.Add(parameter);
			}
			return parameter;
		}

		internal bool Load(NpgsqlCommand command)
		{
			using (NpgsqlConnection connection = new NpgsqlConnection(ConnectionString))
			using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(command))
			{
				command.Connection = connection;
				DataTable loaded = new DataTable(QuerySource);
				adapter.Fill(loaded);
				table = loaded;
			}
			Rewind();
			return RowCount > 0;
		}

		public void Rewind()
		{
			rowIndex = 0;
			DataRow = RowCount > 0 ? DefaultView[0].Row : null;
		}

		/// <summary>
		/// Moves to the next row; past the last it returns false and stays on the last row.
		/// </summary>
		public bool MoveNext()
		{
			if (rowIndex + 1 >= RowCount)
			{
				return false;
			}
			rowIndex++;
			DataRow = DefaultView[rowIndex].Row;
			return true;
		}

		public bool IsColumnNull(string columnName)
		{
			return DataRow.IsNull(columnName);
		}

		public void SetColumnNull(string columnName)
		{
			DataRow[columnName] = DBNull.Value;
		}

		protected int GetInteger(string columnName)
		{
			return Convert.ToInt32(DataRow[columnName]);
		}

		protected bool GetBoolean(string columnName)
		{
			return (bool)DataRow[columnName];
		}

		protected DateTime GetDateTime(string columnName)
		{
			return (DateTime)DataRow[columnName];
		}

		protected void SetDateTime(string columnName, DateTime value)
		{
			DataRow[columnName] = value;
		}

		protected string GetString(string columnName)
		{
			return DataRow[columnName] as string;
		}

		protected void SetString(string columnName, string value)
		{
			DataRow[columnName] = (object)value ?? DBNull.Value;
		}

		protected byte[] GetByteArray(string columnName)
		{
			return DataRow[columnName] as byte[];
		}
	}
}
