/*
 * Courses table entity that takes the connection string shared when it is made.
 */
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
	public class Courses : _Courses
	{
		public Courses()
		{
			ConnectionString = TelreRoDatabase.ConnectionString;
		}
	}
}
