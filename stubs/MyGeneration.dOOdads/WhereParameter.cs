// Stand-in for MyGeneration.dOOdads (see BusinessEntity.cs): one column's condition in an entity's query.
namespace MyGeneration.dOOdads
{
	public class WhereParameter
	{
		public enum Operand
		{
			Equal
		}

		public enum Conj
		{
			AND
		}

		public WhereParameter(string columnName)
		{
			ColumnName = columnName;
		}

		public string ColumnName { get; private set; }

		public object Value { get; set; }

		public Operand Operator { get; set; }

		public Conj Conjuction { get; set; }
	}
}
