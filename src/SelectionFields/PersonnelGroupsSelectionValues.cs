using TelreRo.Common.DAL;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL.SelectionFields
{
	public class PersonnelGroupsSelectionValues : _PersonnelGroupsSelectionValues
	{
		public PersonnelGroupsSelectionValues()
		{
			ConnectionString = TelreRoDatabase.ConnectionString;
		}

		/// <summary>
		/// Loads each group id with its HIERARCHY, the path of names from the root joined by " >> ".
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
