/*
 * Link table entity pairing a person id with a job role id, one pair per row, each read from the
 * cursor row as an integer.
 */
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	/// <summary>
	/// Reads the table "PersonnelJobFunctions".
	/// </summary>
	public abstract class _PersonnelJobFunctions : BusinessEntity
	{
		public _PersonnelJobFunctions()
		{
			QuerySource = "PersonnelJobFunctions";
		}

		public int Personnel_ID
		{
			get { return GetInteger("Personnel_ID"); }
		}

		public int JobRole_ID
		{
			get { return GetInteger("JobRole_ID"); }
		}
	}
}
