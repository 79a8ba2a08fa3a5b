/*
 * Entity base whose constructor sets the view that the inherited LoadAll and Query.Load read.
 */
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	/// <summary>
	/// Reads the view personnelgroupsselectionvalues.
	/// </summary>
	public abstract class _PersonnelGroupsSelectionValues : BusinessEntity
	{
		public _PersonnelGroupsSelectionValues()
		{
			// Both loads put this name in double quotes, so PostgreSQL matches the view's
			// lowercase name exactly.
			QuerySource = "personnelgroupsselectionvalues";
		}
	}
}
