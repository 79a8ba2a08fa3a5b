// Stand-in for MyGeneration.dOOdads (see BusinessEntity.cs): the query of an entity, which loads chosen
// columns of its table or view, selected by its where parameters, sent as Npgsql parameters.
using System.Collections.Generic;
using Npgsql;

namespace MyGeneration.dOOdads
{
	public class DynamicQuery
	{
		private readonly BusinessEntity entity;
		private readonly List<string> resultColumns = new List<string>();

		internal DynamicQuery(BusinessEntity entity)
		{
			this.entity = entity;
		}

		public void AddResultColumn(string columnName)
		{
			resultColumns.Add(columnName);
		}

		public bool Load()
		{
			NpgsqlCommand command = new NpgsqlCommand();
			string columns = resultColumns.Count == 0 ? "*" : "\"" + string.Join("\", \"", resultColumns) + "\"";
			string sql = "SELECT " + columns + " FROM \"" + entity.QuerySource + "\"";
			for (int i = 0; i < entity.WhereParameters.Count; i++)
			{
				WhereParameter parameter = entity.WhereParameters[i];
				sql += (i == 0 ? " WHERE " : " " + parameter.Conjuction + " ") + "\"" + parameter.ColumnName + "\" = @p" + i;
				command.Parameters.AddWithValue("p" + i, parameter.Value);
			}
			command.CommandText = sql;
			return entity.Load(command);
		}
	}
}
