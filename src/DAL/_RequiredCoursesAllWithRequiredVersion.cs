/*
 * Gives the required and completed version numbers of the cursor row, which UpdateForStatusReport
 * compares to set STATUS.
 */
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	/// <summary>
	/// Reads the view requiredcoursesallwithrequiredversion.
	/// </summary>
	public abstract class _RequiredCoursesAllWithRequiredVersion : BusinessEntity
	{
		public _RequiredCoursesAllWithRequiredVersion()
		{
			QuerySource = "requiredcoursesallwithrequiredversion";
		}

		public int REQUIREDVERSION
		{
			get { return GetInteger("REQUIREDVERSION"); }
		}

		/// <summary>
		/// This can be null; the status code tests IsColumnNull first, since Convert.ToInt32 throws
		/// on null.
		/// </summary>
		public int COMPLETEDVERSION
		{
			get { return GetInteger("COMPLETEDVERSION"); }
		}
	}
}
