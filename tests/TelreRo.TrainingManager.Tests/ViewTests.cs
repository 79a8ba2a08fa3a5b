/*
 * Checks the transcript and course views against the sample rows: each test sets the shared static
 * connection string, loads a fresh view and reads its rows. Reading ConnectionString lays the
 * sample database anew on first use, so it has to happen before any view loads.
 */
using System.Linq;
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.BLL;
using Xunit;
using static TelreRo.TrainingManager.Tests.SampleDatabase;

namespace TelreRo.TrainingManager.Tests
{
	public class ViewTests
	{
		private static TranscriptView Load()
		{
			TelreRoDatabase.ConnectionString = ConnectionString;
			TranscriptView transcripts = new TranscriptView();
			transcripts.LoadAll();
			return transcripts;
		}

		[Fact]
		public void FilterByJobRoleIDKeepsOnlyPeopleWithThatRole()
		{
			TranscriptView transcripts = Load();
			// The test expects three rows after -1, then role 3 to narrow them to the one row of
			// person 2.
			transcripts.FilterByJobRoleID(-1);
			Assert.Equal(3, transcripts.RowCount);
			transcripts.FilterByJobRoleID(3);
			Assert.Equal(1, transcripts.RowCount);
			Assert.Equal(2, transcripts.DataRow["PERSONNELID"]);
		}

		[Fact]
		public void UpdateCompletionDateBasedOnStatusClearsOnlyExemptDates()
		{
			TranscriptView transcripts = Load();
			transcripts.UpdateCompletionDateBasedOnStatus();
			// Select runs on the underlying table, so it sees every row whether or not the view
			// filters them.
			Assert.True(transcripts.DefaultView.Table.Select("STATUSDISPLAY = 'Exempt'").Single().IsNull("COMPLETIONDATE"));
			Assert.Equal(2, transcripts.DefaultView.Table.Select("COMPLETIONDATE IS NOT NULL").Length);
		}

		[Fact]
		public void AddedColumnsShowTheBeginDateAndCourseName()
		{
			TranscriptView transcripts = Load();
			transcripts.AddBeginDateColumn();
			transcripts.AddCourseDisplayNameAndNumberColumn();
			// The second call checks that adding the column again does not throw.
			transcripts.AddBeginDateColumn();
			System.Data.DataRow row = transcripts.DefaultView.Table.Select("TRANSCRIPTID = 1").Single();
			Assert.Equal(row["STARTDATETIME"], row["BeginDate"]);
			Assert.Equal("QA (5)", row["COURSEDISPLAYNAMEANDNUMBER"]);
		}

		[Fact]
		public void ConvertUTCToLocalTimeShiftsTheRecordDates()
		{
			TranscriptView transcripts = Load();
			transcripts.ConvertUTCToLocalTime();
			System.DateTime created = (System.DateTime)transcripts.DefaultView.Table.Select("TRANSCRIPTID = 1").Single()["DATECREATED"];
			// Local turns the UTC sample time into the machine's zone, so the check holds wherever
			// the tests run.
			Assert.Equal(Local("2026-03-02 17:00"), created.ToString("yyyy-MM-dd HH:mm:ss"));
		}

		[Fact]
		public void CourseViewsLoadTheirRows()
		{
			TelreRoDatabase.ConnectionString = ConnectionString;
			CourseStatusView status = new CourseStatusView();
			status.LoadAll();
			Assert.Equal(4, status.RowCount);
			CourseVersionsWithRequiredAggregates versions = new CourseVersionsWithRequiredAggregates();
			versions.LoadAll();
			Assert.Equal(2, versions.DefaultView.Table.Select("course_id = 1 AND courseversion = 2").Single()["requirementcount"]);
		}
	}
}
