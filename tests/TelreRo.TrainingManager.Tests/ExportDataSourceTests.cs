/*
 * Runs ExportDataSource against the sample database and checks, for each record type, the table
 * name, rows, column shapes and values of DataSource, plus the attachment files saved for three
 * web record types. Each test builds its own export through Export. The requirements test empties
 * a table and restores it in a finally block.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using TelreRo.TrainingManager.BLL;
using Xunit;
using static TelreRo.TrainingManager.Tests.SampleDatabase;

namespace TelreRo.TrainingManager.Tests
{
	public class ExportDataSourceTests
	{
		/// <summary>
		/// Follows the same order as Program: build with the connection string, set the record
		/// type, then call GetData.
		/// </summary>
		private static ExportDataSource Export(string recordType)
		{
			ExportDataSource export = new ExportDataSource(ConnectionString);
			export.SelectedRecordType = recordType;
			export.GetData();
			return export;
		}

		[Fact]
		public void CoursesExportTheCatalogWithoutNotesInLocalTime()
		{
			DataTable courses = Export("Courses").DataSource;
			Assert.Equal("Courses", courses.TableName);
			Assert.Equal(4, courses.Rows.Count);
			// Course 4 has no category, so the column holds DBNull rather than text.
			Assert.Equal(DBNull.Value, courses.Select("courseid = 4").Single()["coursecategory"]);
			Assert.False(courses.Columns.Contains("NOTES"));
			// Expected times go through Local, matching the export's shift of stored dates.
			Assert.Equal(Local("2026-01-10 12:00"), courses.Select("courseid = 1").Single()["datecreated"]);
		}

		[Fact]
		public void CoursesForWebEditionFlattenCategoriesPadAndSetStatus()
		{
			DataTable courses = Export("CoursesForWebEdition").DataSource;
			// The web edition leaves out the COURSEID column.
			Assert.False(courses.Columns.Contains("COURSEID"));
			DataRow fire = courses.Select("CourseNumber = '005'").Single();
			Assert.Equal(new object[] { "Safety//Fire", "QA-", "Active", "9", "Bring gloves" }, new[] { "coursecategory", "CourseTitle", "CourseStatus", "DefaultTrainerNumber", "Notes" }.Select(column => fire[column]));
			DataRow root = courses.Select("CourseNumber = '012'").Single();
			// Course 012 expects the bare name Categories as its path, and DBNull where no default
			// trainer exists.
			Assert.Equal(new object[] { "Categories", "Missing", "Inactive", DBNull.Value }, new[] { "coursecategory", "CourseTitle", "CourseStatus", "DefaultTrainerNumber" }.Select(column => root[column]));
			Assert.Equal("Quality", courses.Select("CourseNumber = '300'").Single()["coursecategory"]);
		}

		[Fact]
		public void CourseVersionsForWebEditionCarryTheirPaddedCourseNumber()
		{
			DataTable versions = Export("CourseVersionsForWebEdition").DataSource;
			// Course 1 has two version rows, and each carries the number 005.
			Assert.Equal(new[] { "005", "005" }, versions.Select("Course_ID = 1").Select(row => row["CourseNumber"]));
			Assert.Equal("300", versions.Select("Course_ID = 3").Single()["CourseNumber"]);
		}

		[Fact]
		public void PersonnelExportsEveryPersonIdFirstInLocalTime()
		{
			DataTable personnel = Export("Personnel").DataSource;
			Assert.Equal("Personnel", personnel.TableName);
			Assert.Equal("personnelid", personnel.Columns[0].ColumnName);
			Assert.Equal(Local("2024-06-03 04:00"), personnel.Select("personnelid = 2").Single()["hiredate"]);
			// Person 3 has no hire date, and it stays DBNull through the time shift.
			Assert.Equal(DBNull.Value, personnel.Select("personnelid = 3").Single()["hiredate"]);
		}

		[Fact]
		public void PersonnelForWebEditionCleanAndPadTheirFields()
		{
			DataTable personnel = Export("PersonnelForWebEdition").DataSource;
			DataRow doe = personnel.Select("personnelid = 2").Single();
			Assert.Equal(new object[] { "042", "-", "Plant//Line 1", "jdoe@example.com", "009", "Operator|Welder", "1st Shift" }, new[] { "PersonnelNumber", "FirstName", "personnelgroupname", "emailaddress", "SupervisorNumber", "jobrolesummary", "Shift" }.Select(column => doe[column]));
			DataRow boss = personnel.Select("personnelid = 1").Single();
			// Person 1 expects a one-name group path and no supervisor number.
			Assert.Equal(new object[] { "009", "Plant", DBNull.Value }, new[] { "PersonnelNumber", "personnelgroupname", "SupervisorNumber" }.Select(column => boss[column]));
			// The four-digit number is kept whole and not cut to three, and a missing email stays
			// DBNull.
			Assert.Equal(new object[] { "1234", DBNull.Value }, new[] { "PersonnelNumber", "emailaddress" }.Select(column => personnel.Select("personnelid = 3").Single()[column]));
		}

		[Fact]
		public void ClassSessionsForWebEditionNumberSessionsAndDropSeconds()
		{
			DataRow session = Export("ClassSessionsForWebEdition").DataSource.Select("classsessionid = 42").Single();
			// Session 42 gets a CLS number padded to seven digits, and its times lose the seconds
			// that the Class Sessions export keeps.
			Assert.Equal(new object[] { "CLS0000042", "Room A", Local("2026-03-02 14:15:00"), Local("2026-03-02 16:15:00") }, new[] { "SessionNumber", "LocationName", "startdatetime", "enddatetime" }.Select(column => session[column]));
		}

		[Fact]
		public void ClassSessionsExportTheirTimesInLocalTime()
		{
			DataTable sessions = Export("Class Sessions").DataSource;
			// The record type contains a space, but the table name does not.
			Assert.Equal("ClassSessions", sessions.TableName);
			Assert.Equal(Local("2026-03-02 14:15:42"), sessions.Select("classsessionid = 42").Single()["startdatetime"]);
		}

		[Fact]
		public void TranscriptsExportInLocalTime()
		{
			DataTable transcripts = Export("Transcripts").DataSource;
			Assert.Equal("Transcripts", transcripts.TableName);
			Assert.Equal(Local("2026-03-02 17:00"), transcripts.Select("transcriptid = 1").Single()["datecreated"]);
		}

		[Fact]
		public void TrainingRecordsForWebEditionNumberStudentsAndSessions()
		{
			DataTable records = Export("TrainingRecordsForWebEdition").DataSource;
			Assert.False(records.Columns.Contains("PERSONNELGROUPNAME"));
			DataRow record = records.Select("transcriptid = 1").Single();
			// Student and session numbers take the same forms as in the personnel and session web
			// exports.
			Assert.Equal(new object[] { "042", "CLS0000042" }, new[] { "StudentNumber", "SessionNumber" }.Select(column => record[column]));
		}

		[Fact]
		public void AssignmentsListEachItemAndRequirement()
		{
			DataTable assignments = Export("Assignments").DataSource;
			Assert.Equal("Assignments", assignments.TableName);
			// Five rows, one of which has no requirement id yet still has its date shifted.
			Assert.Equal(5, assignments.Rows.Count);
			Assert.Equal(Local("2026-01-10 12:00"), assignments.Select("reqid IS NULL").Single()["datecreated"]);
		}

		[Fact]
		public void RequiredTrainingIsCompleteOnlyWhereTheRequiredVersionIsReached()
		{
			DataTable required = Export("Required Training").DataSource;
			Assert.Equal("RequiredTraining", required.TableName);
			// STATUS is Complete only for person 2. Persons 1 and 3 fall short of the required
			// version or have none completed.
			Assert.Equal("Complete", required.Select("personnelid = 2 AND courseid = 1").Single()["STATUS"]);
			Assert.Equal("Incomplete", required.Select("personnelid = 1 AND courseid = 1").Single()["STATUS"]);
			Assert.Equal("Incomplete", required.Select("personnelid = 3 AND courseid = 1").Single()["STATUS"]);
			Assert.Equal(Local("2026-01-10 12:00"), required.Select("personnelid = 3 AND courseid = 3").Single()["datecreated"]);
		}

		[Fact]
		public void RequirementsForWebEditionNameTargetsAndRetraining()
		{
			DataTable requirements = Export("RequirementsForWebEdition").DataSource;
			string[] columns = { "RequirementNumber", "GracePeriod", "RetrainingFrequency", "RetrainingPeriod", "RetrainingUnits", "AssignmentTarget" };
			Func<string, object[]> values = filter => columns.Select(column => requirements.Select(filter).Single()[column]).ToArray();
			Assert.Equal(new object[] { "REQ0000002", 30, "Calendar Based", 12, "Months", "Forklift Driver" }, values("reqid = 13"));
			// The one-time requirement targets a person by number, 009, the same number the
			// personnel export gives person 1.
			Assert.Equal(new object[] { "REQ0000003", 10, "One Time", 0, "Days", "009" }, values("reqid = 1"));
			Assert.Equal(new object[] { "REQ0000001", 0, "Version Based", 0, "Days", "Plant//Line 1" }, values("reqid = 6"));
			Assert.Equal("Groups", values("reqid = -1")[5]);
			// A row with no requirement id gets no RequirementNumber.
			Assert.Equal(DBNull.Value, values("reqid IS NULL")[0]);
			// With TrainingTemplateItems copied aside and emptied, the export must yield no rows.
			Execute("CREATE TABLE kept AS SELECT * FROM \"TrainingTemplateItems\"; DELETE FROM \"TrainingTemplateItems\";");
			try
			{
				Assert.Empty(Export("RequirementsForWebEdition").DataSource.Rows);
			}
			finally
			{
				// The rows are restored in finally, so the sample data returns even if the
				// assertion fails.
				Execute("INSERT INTO \"TrainingTemplateItems\" SELECT * FROM kept; DROP TABLE kept;");
			}
		}

		[Fact]
		public void AuditTrailExportsInLocalTime()
		{
			DataTable audit = Export("Audit Trail").DataSource;
			Assert.Equal("AuditTrail", audit.TableName);
			Assert.Equal(Local("2026-01-15 12:00"), audit.Rows[0]["DateCreated"]);
		}

		[Fact]
		public void AnUnknownRecordTypeLeavesDataSourceEmpty()
		{
			Assert.Empty(Export("Nothing").DataSource.Columns);
		}

		/// <summary>
		/// Each case lists the expected file names in sorted order, joined by |: kind, record
		/// number, File or Pic, then the stored name, separated by ---.
		/// </summary>
		[Theory]
		[InlineData("CoursesForWebEdition", "Course---005---File---syllabus.txt|Course---300---File---welding.txt")]
		[InlineData("PersonnelForWebEdition", "Person---042---Pic---badge.png")]
		[InlineData("ClassSessionsForWebEdition", "ClassSession---CLS0000042---File---roster.txt")]
		public void AttachmentsAreSavedUnderTheirOwnRecordsNumber(string recordType, string files)
		{
			// A fresh folder for each run, so only this export's files are counted.
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(folder);
			Export(recordType).ExportFileAttachments(folder);
			Assert.Equal(files.Split('|'), Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name));
			if (recordType == "CoursesForWebEdition")
			{
				// Checks one course file's content as well as its name.
				Assert.Equal("course one syllabus", File.ReadAllText(Path.Combine(folder, "Course---005---File---syllabus.txt")));
			}
			Directory.Delete(folder, true);
		}
	}
}
