using System.Text;
using TelreRo.Common;
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
	public class CourseCatalogWithNotes : _CourseCatalogWithNotes
	{
		public CourseCatalogWithNotes()
		{
			ConnectionString = TelreRoDatabase.ConnectionString;
		}

		public void ConvertUTCToLocalTime()
		{
			Utilities.ConvertUTCToLocalTime(DefaultView.Table, "DATECREATED", "DATEUPDATED");
		}

		/// <summary>
		/// NOTES loaded as bytes becomes a text column of the same name and place; notes loaded as text stay
		/// as they are.
		/// </summary>
		public void ConvertNotesFromBlobsToStrings()
		{
			System.Data.DataColumn notes = DefaultView.Table.Columns["NOTES"];
			if (notes.DataType == typeof(byte[]))
			{
				Utilities.ConvertColumn(notes, typeof(string), value => Encoding.UTF8.GetString((byte[])value));
			}
		}

		public System.Data.DataRow DataRow
		{
			get { return base.DataRow; }
		}
	}
}
