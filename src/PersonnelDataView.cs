/*
 * Personnel view entity on the shared connection string that exposes the protected cursor row to
 * outside callers.
 */
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
	public class PersonnelDataView : _PersonnelDataView
	{
		public PersonnelDataView()
		{
			ConnectionString = TelreRoDatabase.ConnectionString;
		}

		public System.Data.DataRow DataRow
		{
			get { return base.DataRow; }
		}
	}
}
