/*
 * Courses table entity exposing the cursor row's id and course number as read-only values.
 */
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	/// <summary>
	/// Reads the table "Courses".
	/// </summary>
	public abstract class _Courses : BusinessEntity
	{
		public _Courses()
		{
			QuerySource = "Courses";
		}

		public int CourseID
		{
			get { return GetInteger("CourseID"); }
		}

		public string CourseNumber
		{
			// Gives null when the column is null or holds something other than text.
			get { return GetString("CourseNumber"); }
		}
	}
}
