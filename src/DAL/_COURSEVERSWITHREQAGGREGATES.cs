using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	/// <summary>
	/// Reads the view courseverswithreqaggregates.
	/// </summary>
	public abstract class _COURSEVERSWITHREQAGGREGATES : BusinessEntity
	{
		public _COURSEVERSWITHREQAGGREGATES()
		{
			QuerySource = "courseverswithreqaggregates";
		}
	}
}
