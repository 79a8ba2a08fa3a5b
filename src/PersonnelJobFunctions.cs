/*
 * Job function entity whose static helper annotates any view. It loads every person-role pair,
 * groups the role ids by person id in a Hashtable, and writes each joined list into a text column
 * of the view's table.
 */
using System.Collections;
using System.Data;
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
	public class PersonnelJobFunctions : _PersonnelJobFunctions
	{
		public PersonnelJobFunctions()
		{
			ConnectionString = TelreRoDatabase.ConnectionString;
		}

		/// <summary>
		/// Adds newColumn to the view's table: the job role ids of the row's person, joined by ", ".
		/// </summary>
		public static void AddJobRolesColumn(DataView view, string personIdColumn, string newColumn)
		{
			PersonnelJobFunctions jobFunctions = new PersonnelJobFunctions();
			jobFunctions.LoadAll();
			Hashtable jobRoles = new Hashtable();
			// With no rows the cursor row is null, and reading Personnel_ID would throw.
			if (jobFunctions.RowCount > 0)
			{
				do
				{
					// Pairs (2,5) and (2,7) give key 2 the text "5, 7", in loaded row order.
					object roles = jobRoles[jobFunctions.Personnel_ID];
					jobRoles[jobFunctions.Personnel_ID] = roles == null ? jobFunctions.JobRole_ID.ToString() : roles + ", " + jobFunctions.JobRole_ID;
				}
				while (jobFunctions.MoveNext());
			}

			if (!view.Table.Columns.Contains(newColumn))
			{
				view.Table.Columns.Add(newColumn, typeof(string));
			}
			foreach (DataRow row in view.Table.Rows)
			{
				// Keys are boxed Int32s, so only an Int32 id in the row matches. Every table row
				// is walked, filtered or not, and people without roles get DBNull.
				row[newColumn] = jobRoles[row[personIdColumn]] ?? System.DBNull.Value;
			}
		}
	}
}
