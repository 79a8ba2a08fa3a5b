/*
 * On construction, each instance takes its connection string from TelreRoDatabase for the
 * inherited data access.
 */
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL{
	public class CourseVersionsWithRequiredAggregates:_COURSEVERSWITHREQAGGREGATES{
		public CourseVersionsWithRequiredAggregates(){
			ConnectionString = TelreRoDatabase.ConnectionString;
		}
	}
}
