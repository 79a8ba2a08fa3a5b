/*
 * Pick list value table entity. LoadByPrimaryKey loads the value with the given id, and
 * DisplayText reads its text, or null when the column is null.
 */
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	/// <summary>
	/// Reads the table "PickListValues".
	/// </summary>
	public abstract class _PickListValues : BusinessEntity
	{
		public _PickListValues()
		{
			QuerySource = "PickListValues";
		}

		public bool LoadByPrimaryKey(int PickListValueID)
		{
			Parameter("PickListValueID").Value = PickListValueID;
			return Query.Load();
		}

		public string DisplayText
		{
			get { return GetString("DisplayText"); }
		}
	}
}
