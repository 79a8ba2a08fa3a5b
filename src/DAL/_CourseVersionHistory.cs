/*
 * Course version history table entity whose one typed column is the cursor row's course id, read
 * through Convert.ToInt32.
 */
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	/// <summary>
	/// Reads the table "CourseVersionHistory".
	/// </summary>
	public abstract class _CourseVersionHistory : BusinessEntity
	{
		public _CourseVersionHistory()
		{
			QuerySource = "CourseVersionHistory";
		}

		public int Course_ID
		{
			get { return GetInteger("Course_ID"); }
		}
	}
}
