/*
 * Personnel table entity. LoadByPrimaryKey selects one person by id through a where parameter, and
 * PersonnelBarcode reads that row's barcode as text.
 */
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	/// <summary>
	/// Reads the table "Personnel".
	/// </summary>
	public abstract class _Personnel : BusinessEntity
	{
		public _Personnel()
		{
			QuerySource = "Personnel";
		}

		public bool LoadByPrimaryKey(int PersonnelID)
		{
			Parameter("PersonnelID").Value = PersonnelID;
			return Query.Load();
		}

		public string PersonnelBarcode
		{
			get { return GetString("PersonnelBarcode"); }
		}
	}
}
