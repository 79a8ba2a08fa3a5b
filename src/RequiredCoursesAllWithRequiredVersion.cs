using TelreRo.Common;
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
	public class RequiredCoursesAllWithRequiredVersion : _RequiredCoursesAllWithRequiredVersion
	{
		public RequiredCoursesAllWithRequiredVersion()
		{
			ConnectionString = TelreRoDatabase.ConnectionString;
		}

		/// <summary>
		/// Turns the dates to local time and adds STATUS: Complete where the latest completed version
		/// reaches the required one, else Incomplete.
		/// </summary>
		public void UpdateForStatusReport()
		{
			Utilities.ConvertUTCToLocalTime(DefaultView.Table, "DATECREATED", "DATEUPDATED");
			DefaultView.Table.Columns.Add("STATUS");
			if (RowCount == 0)
				return;
			else
				Rewind();

			do
			{
				DataRow["STATUS"] = !IsColumnNull("COMPLETEDVERSION") && COMPLETEDVERSION >= REQUIREDVERSION ? "Complete" : "Incomplete";
			}
			while (MoveNext());

			Rewind();
		}
	}
}
