/*
 * Class session view entity on the shared connection string that shifts its four date columns to
 * local time and exposes the cursor row publicly.
 */
using TelreRo.Common;
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
	public class ClassSessionsDataView : _ClassSessionsDataView
	{
		public ClassSessionsDataView()
		{
			ConnectionString = TelreRoDatabase.ConnectionString;
		}

		/// <summary>
		/// Call only after a load, because DefaultView is null until then.
		/// </summary>
		public void ConvertUTCToLocalTime()
		{
			Utilities.ConvertUTCToLocalTime(DefaultView.Table, "STARTDATETIME", "ENDDATETIME", "DATECREATED", "DATEUPDATED");
		}

		public System.Data.DataRow DataRow
		{
			get { return base.DataRow; }
		}
	}
}
