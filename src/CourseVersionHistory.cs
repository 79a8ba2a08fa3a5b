/*
 * Course version history entity that copies the shared connection string when made and exposes the
 * cursor row publicly.
 */
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
	public class CourseVersionHistory : _CourseVersionHistory
	{
		public CourseVersionHistory()
		{
			ConnectionString = TelreRoDatabase.ConnectionString;
		}

		public System.Data.DataRow DataRow
		{
			get { return base.DataRow; }
		}
	}
}
