/*
 * Adds in-memory post-processing to the loaded transcript rows. It clears completion dates on
 * exempt rows, converts the created and updated timestamps to local time, adds computed columns
 * and filters rows by job role through the view filter. The row-walking methods move through the
 * rows with the inherited Rewind/MoveNext cursor and return early when no rows are loaded.
 */
using System;
using System.Windows.Forms;
using System.Data;
using MyGeneration.dOOdads;
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
	public class TranscriptView : _TRANSCRIPTVIEW
	{
		public TranscriptView()
		{
			ConnectionString = TelreRoDatabase.ConnectionString;
		}

		public void UpdateCompletionDateBasedOnStatus()
		{
			if (RowCount == 0)
				return;
			else
				Rewind();

			do
			{
				// Only an exact, case-sensitive "Exempt" status clears the date.
				if (STATUSDISPLAY == "Exempt")
					SetColumnNull("COMPLETIONDATE");
			}
			while (MoveNext());

			// Leaves the cursor back on the first row.
			Rewind();
		}

		public void AddBeginDateColumn()
		{
			string columnName = "BeginDate";

			if (!DefaultView.Table.Columns.Contains(columnName))
			{
				System.Data.DataColumn column = new System.Data.DataColumn();
				column.ColumnName = columnName;
				column.DataType = System.Type.GetType("System.DateTime");
				column.Expression = "STARTDATETIME";
				DefaultView.Table.Columns.Add(column);
			}
		}

		public void ConvertUTCToLocalTime()
		{
			if (RowCount == 0)
				return;
			else
				Rewind();

			do
			{
				DATECREATED = DATECREATED.ToLocalTime();
				DATEUPDATED = DATEUPDATED.ToLocalTime();
			}
			while (MoveNext());
		}

		public void FilterByJobRoleID(int JobRoleID)
		{
			// A JobRoleID of -1 leaves the current filter unchanged.
			if (JobRoleID == -1 || RowCount == 0)
				return;

			PersonnelJobFunctions.AddJobRolesColumn(DefaultView, "PERSONNELID", "JOBROLEIDS");

			// The four patterns match the ID as the whole list or as its first, middle or last ",
			// "-separated entry, so 1 does not match 12.
			Filter = "JOBROLEIDS = '" + JobRoleID.ToString() + "'";
			Filter += " OR JOBROLEIDS LIKE '" + JobRoleID.ToString() + ", %'";//starts with
			Filter += " OR JOBROLEIDS LIKE '%, " + JobRoleID.ToString() + ", %'";//in between
			Filter += " OR JOBROLEIDS LIKE '%, " + JobRoleID.ToString() + "'";//last
		}

		public void AddCourseDisplayNameAndNumberColumn()
		{
			string columnName = "COURSEDISPLAYNAMEANDNUMBER";

			if (!DefaultView.Table.Columns.Contains(columnName))
			{
				System.Data.DataColumn column = new System.Data.DataColumn();
				column.ColumnName = columnName;
				column.DataType = System.Type.GetType("System.String");
				// For example, title Safety with number 101 gives "Safety (101)".
				column.Expression = "COURSETITLE + ' (' + COURSENUMBER + ')'";
				DefaultView.Table.Columns.Add(column);
			}
		}

		public System.Data.DataRow DataRow
		{
			get { return base.DataRow; }
		}
	}
}
