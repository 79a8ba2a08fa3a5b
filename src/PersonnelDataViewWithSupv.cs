/*
 * Personnel-with-supervisor view entity on the shared connection string that, once loaded, shifts
 * hire, creation and update dates to local time.
 */
using TelreRo.Common;
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
	public class PersonnelDataViewWithSupv : _PersonnelDataViewWithSupv
	{
		public PersonnelDataViewWithSupv()
		{
			ConnectionString = TelreRoDatabase.ConnectionString;
		}

		public void ConvertUTCToLocalTime()
		{
			Utilities.ConvertUTCToLocalTime(DefaultView.Table, "HIREDATE", "DATECREATED", "DATEUPDATED");
		}

		/// <summary>
		/// Exposes the protected cursor row publicly; it is null before any load.
		/// </summary>
		public System.Data.DataRow DataRow
		{
			get { return base.DataRow; }
		}
	}
}
