/*
 * Gives typed columns of the catalog view's cursor row. The two ids are read-only, and the
 * category and title text can be set in the loaded table.
 */
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.DAL
{
	/// <summary>
	/// Reads the view coursecatalogwithnotes.
	/// </summary>
	public abstract class _CourseCatalogWithNotes : BusinessEntity
	{
		public _CourseCatalogWithNotes()
		{
			QuerySource = "coursecatalogwithnotes";
		}

		public int COURSECATEGORY_ID
		{
			// Convert.ToInt32 throws on a null id instead of giving zero.
			get { return GetInteger("COURSECATEGORY_ID"); }
		}

		public string COURSECATEGORY
		{
			get { return GetString("COURSECATEGORY"); }
			// A null value is stored as DBNull.
			set { SetString("COURSECATEGORY", value); }
		}

		public int DEFAULTTRAINER_ID
		{
			get { return GetInteger("DEFAULTTRAINER_ID"); }
		}

		public string COURSETITLE
		{
			get { return GetString("COURSETITLE"); }
			set { SetString("COURSETITLE", value); }
		}
	}
}
