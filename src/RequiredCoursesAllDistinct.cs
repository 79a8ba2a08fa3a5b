/*
 * Distinct required course view entity on the shared connection string that, once loaded, shifts
 * creation and update dates to local time and exposes the cursor row.
 */
using TelreRo.Common;
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
	public class RequiredCoursesAllDistinct : _RequiredCoursesAllDistinct
	{
		public RequiredCoursesAllDistinct()
		{
			ConnectionString = TelreRoDatabase.ConnectionString;
		}

		public void ConvertUTCToLocalTime()
		{
			Utilities.ConvertUTCToLocalTime(DefaultView.Table, "DATECREATED", "DATEUPDATED");
		}

		public System.Data.DataRow DataRow
		{
			get { return base.DataRow; }
		}
	}
}
