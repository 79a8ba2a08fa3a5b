using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	/// <summary>
	/// Reads the view personnelview.
	/// </summary>
	public abstract class _PersonnelDataView : BusinessEntity
	{
		public _PersonnelDataView()
		{
			QuerySource = "personnelview";
		}
	}
}
