using System.Data;
using TelreRo.Common.DAL;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Base of the export data sources: GetData fills DataSource for the SelectedRecordType.
	/// </summary>
	public abstract class ExportDataSourceBase
	{
		/// <summary>
		/// The connection string is handed on to the entities, so an export reads the database it is given.
		/// </summary>
		public ExportDataSourceBase(string ConnectionString)
		{
			TelreRoDatabase.ConnectionString = ConnectionString;
			DataSource = new DataTable();
		}

		public string SelectedRecordType { get; set; }

		public DataTable DataSource { get; set; }

		public abstract void GetData();
	}
}
