/*
 * Each new instance takes its connection string from TelreRoDatabase before any data access.
 */
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL{
	public class CourseStatusView:_COURSESTATUSVIEW{
		public CourseStatusView(){
			ConnectionString = TelreRoDatabase.ConnectionString;
		}
	}
}
