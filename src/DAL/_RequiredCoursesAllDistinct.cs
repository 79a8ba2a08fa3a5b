/*
 * Gives the integer ids of the cursor row in the distinct required course view. Each is read-only
 * and goes through Convert.ToInt32, so a null id throws instead of reading as zero.
 */
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	/// <summary>
	/// Reads the view requiredcoursesalldistinct.
	/// </summary>
	public abstract class _RequiredCoursesAllDistinct : BusinessEntity
	{
		public _RequiredCoursesAllDistinct()
		{
			QuerySource = "requiredcoursesalldistinct";
		}

		public int REQID
		{
			get { return GetInteger("REQID"); }
		}

		public int TRAININGTEMPLATEITEMID
		{
			get { return GetInteger("TRAININGTEMPLATEITEMID"); }
		}

		public int RECERTIFICATIONREQUIREMENT_ID
		{
			get { return GetInteger("RECERTIFICATIONREQUIREMENT_ID"); }
		}

		public int RECERTIFICATIONUNIT_ID
		{
			get { return GetInteger("RECERTIFICATIONUNIT_ID"); }
		}
	}
}
