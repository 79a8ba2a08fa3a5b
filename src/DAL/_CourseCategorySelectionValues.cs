using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	/// <summary>
	/// Reads the view coursecategoryselectionvalues.
	/// </summary>
	public abstract class _CourseCategorySelectionValues : BusinessEntity
	{
		public _CourseCategorySelectionValues()
		{
			QuerySource = "coursecategoryselectionvalues";
		}
	}
}
