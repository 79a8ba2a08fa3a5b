using TelreRo.Common.DAL;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL.SelectionFields
{
	public class CourseCategorySelectionValues : _CourseCategorySelectionValues
	{
		public CourseCategorySelectionValues()
		{
			ConnectionString = TelreRoDatabase.ConnectionString;
		}

		/// <summary>
		/// Loads each category id with its HIERARCHY, the path of names from the root joined by " >> ".
		/// </summary>
		public bool Load()
		{
			return LoadAll();
		}

		public System.Data.DataRow DataRow
		{
			get { return base.DataRow; }
		}
	}
}
