using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	/// <summary>
	/// Reads the view coursestatusview.
	/// </summary>
	public abstract class _COURSESTATUSVIEW : BusinessEntity
	{
		public _COURSESTATUSVIEW()
		{
			QuerySource = "coursestatusview";
		}
	}
}
