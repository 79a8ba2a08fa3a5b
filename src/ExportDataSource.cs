using System;
using System.Collections;
using System.Data;
using TelreRo.Common;
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.BLL.SelectionFields;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
    /// <summary>
    /// Class to select data for exporting.
    /// </summary>
    public class ExportDataSource : ExportDataSourceBase
    {

        private Hashtable courseCategoryHierarchy;
        private Hashtable personnelGroupHierarchy;

        private Hashtable personnelList;
        private Hashtable courseHashtable;
        private string rootCategoryName="Categories";
        private string rootGroupName="Groups";

        /// <summary>
        /// Constructor.
        /// </summary>
        public ExportDataSource (string ConnectionString) : base (ConnectionString)
        {
        }

        /// <summary>
        /// Constructs the appopriate SQL based on the RecordType, and executes it and loads the result set.
        /// </summary>
        public override void GetData()
        {
            switch (SelectedRecordType)
            {
                case "Courses":
				{
					CourseCatalogWithNotes course = new CourseCatalogWithNotes();
					course.LoadAll();
                    course.ConvertUTCToLocalTime();
                    course.ConvertNotesFromBlobsToStrings();
					// The table name is set before the NOTES column is removed; the exported table
					// carries that name.
					course.DefaultView.Table.TableName="Courses";
                    // The blob notes are removed from this plain export, so the table goes out
                    // without a NOTES column.
                    course.DefaultView.Table.Columns.Remove("NOTES");
                    DataTable exportData=course.DefaultView.Table;
                    // convert date fields into formatted strings so they are not exported as "unknown" date values
                    Utilities.ConvertDateTimeColumnsToTextFormat(ref exportData);
                    DataSource = exportData;
					break;
				}

                case "CoursesForWebEdition":
                {
                    CourseCatalogWithNotes course = new CourseCatalogWithNotes();
                    course.LoadFromRawSql(sqlForCourses());
                    course.ConvertUTCToLocalTime();
                    // This must run before the NOTES column is renamed below, since the conversion
                    // works on the loaded column.
                    course.ConvertNotesFromBlobsToStrings();  // must handle memotext, and varchar types differently for express/std/ent
                    // rename and remove columns that aren't needed to match the required spreadsheet file format for Web edition
                    course.DefaultView.Table.Columns.Remove("COURSEID");
                    course.DefaultView.Table.Columns["COURSENUMBER"].ColumnName="CourseNumber";
                    course.DefaultView.Table.Columns["COURSETITLE"].ColumnName="CourseTitle";
                    course.DefaultView.Table.Columns["CREDITS"].ColumnName="Credits";
                    course.DefaultView.Table.Columns["NOTES"].ColumnName="Notes";
                    course.DefaultView.Table.Columns["DEFAULTTRAINER"].ColumnName="DefaultTrainerName";
                    // have to add new status column, and figure out its new value based on boolean fields
                    DataColumn statusColumn=new DataColumn();
                    statusColumn.ColumnName="CourseStatus";
                    course.DefaultView.Table.Columns.Add(statusColumn);
                    // add column for default trainer number and populate it based on the default trainer name (we have the default trainer id so just use that)
                    course.Rewind();
                    // Both lookup tables are rebuilt on every call, so they reflect the database
                    // at the time of export.
                    loadCourseCategoryHashtable();
                    loadPersonnelHashtable();
                    DataColumn defaultTrainerNumberColumn=new DataColumn("DefaultTrainerNumber");
                    course.DefaultView.Table.Columns.Add(defaultTrainerNumberColumn);
                    if (course.RowCount > 0)
                    {
                        do
                        {
                            // A course falls back to the root name when it has no category id, the
                            // id is unknown to the hierarchy, or the id is -1. The null check must
                            // come first, because it keeps the later lookups from reading a null
                            // column.
                            if (course.IsColumnNull("COURSECATEGORY_ID") || courseCategoryHierarchy[course.COURSECATEGORY_ID] == null || course.COURSECATEGORY_ID == -1)
                            { 
                                course.COURSECATEGORY = rootCategoryName;
                            }
                            else
                            {
                                course.COURSECATEGORY = courseCategoryHierarchy[course.COURSECATEGORY_ID].ToString();
                            }
                            // Top-level hierarchy entries begin with "All ". Those four characters
                            // are cut off, so "All Safety//Fire" is exported as "Safety//Fire".
                            if (course.COURSECATEGORY.StartsWith("All "))
                            {
                                course.COURSECATEGORY = course.COURSECATEGORY.Substring(4,course.COURSECATEGORY.Length-4);
                            }

                            // The trainer number stays empty when there is no trainer id or the id
                            // has no personnel entry.
                            if(!course.IsColumnNull("DEFAULTTRAINER_ID") && personnelList[course.DEFAULTTRAINER_ID]!=null)
                            {
                                course.DataRow["DefaultTrainerNumber"]=personnelList[course.DEFAULTTRAINER_ID].ToString();
                            }
                        }
                        while (course.MoveNext());
                    }

                    // Each pass walks the entity's row cursor, so it must be rewound before the
                    // next do/while loop starts.
                    course.Rewind();
                    // go through all columns to fill in per-row calculations and to handle any null values
                    if (course.RowCount > 0)
                    {
                        do
                        {
                            if (course.IsColumnNull("COURSETITLE"))
                            {
                                course.COURSETITLE="Missing";
                            }
                            // pad the end of the course title with dashes if it is less than 3 letters.  The webedition site (which is currently only to import files for) requires this.
                            else if (course.COURSETITLE.Length < 3)
                            {
                                // Titles of 1 or 2 characters get dashes at the end, e.g. "QA"
                                // becomes "QA-". A null title is replaced by "Missing" instead of
                                // being padded.
                                course.COURSETITLE=padString(course.COURSETITLE, 3, "-", "END");
                            }

                            // padd the course number with zeros if less than 3 characters.  The webedition site (which is currently only to import files for) requires this.
                            if (course.DataRow["CourseNumber"].ToString().Length < 3)
                            {
                                // Short numbers get zeros at the front, e.g. "5" becomes "005".
                                course.DataRow["CourseNumber"]=padString(course.DataRow["CourseNumber"].ToString(), 3, "0", "BEGINNING");
                            }

                            // use the value in our new status column based on some secret numbers (expects active=15 which is an ugly hardcoded value)
                            course.DataRow["CourseStatus"]=(Convert.ToInt32(course.DataRow["Status_ID"])==15 ? "Active" : "Inactive");
                        }
                        while (course.MoveNext());
                    }
                    course.Rewind();

                    DataTable exportData=course.DefaultView.Table;
                    // convert date fields into formatted strings so they are not exported as "unknown" date values
                    Utilities.ConvertDateTimeColumnsToTextFormat(ref exportData);
                    course.Rewind();
                    DataSource=exportData;
                    break;
                }

                case "CourseVersionsForWebEdition":
                {
                    CourseVersionHistory courseVersion=new CourseVersionHistory();
                    courseVersion.LoadAll();
                    courseVersion.Rewind();
                    loadCourseHashtable();
                    DataColumn courseNumberColumn = new DataColumn();
                    courseNumberColumn.ColumnName = "CourseNumber";
                    courseVersion.DefaultView.Table.Columns.Add(courseNumberColumn);

                    if (courseVersion.RowCount > 0)
                    {
                        do
                        {
                            // The course id is looked up in the table built just above. Versions
                            // whose course is missing get a null number, which pads to "000".
                            courseVersion.DataRow["CourseNumber"]=courseHashtable[courseVersion.Course_ID];

                            // padd the course number with zeros if less than 3 characters.  The webedition site (which is currently only to import files for) requires this.
                            if (courseVersion.DataRow["CourseNumber"].ToString().Length < 3)
                            {
                                courseVersion.DataRow["CourseNumber"]=padString(courseVersion.DataRow["CourseNumber"].ToString(), 3, "0", "BEGINNING");
                            }

                        }
                        while (courseVersion.MoveNext());
                    }

                    DataTable exportData=courseVersion.DefaultView.Table;
                    // convert date fields into formatted strings so they are not exported as "unknown" date values
                    Utilities.ConvertDateTimeColumnsToTextFormat(ref exportData);
                    DataSource=exportData;
                    break;
                }

                case "Personnel":
                {
                    PersonnelDataViewWithSupv personnel=new PersonnelDataViewWithSupv();
                    personnel.LoadAll();
                    personnel.ConvertUTCToLocalTime();
                    personnel.DefaultView.Table.TableName="Personnel";
                    // convert time field into formatted strings so they are not exported as "unknown" date values
                    DataTable exportData=personnel.DefaultView.Table;
                    Utilities.ConvertDateTimeColumnsToTextFormat(ref exportData);
                    DataSource=exportData;
                    break;
                }

                case "PersonnelForWebEdition":
                {
                    PersonnelDataViewWithSupv personnel=new PersonnelDataViewWithSupv();
                    personnel.LoadAll();
                    personnel.ConvertUTCToLocalTime();  // need begin date to be accurate too or user will not be able to register for class if time is off too much
                    DataColumn shiftColumn=new DataColumn();
                    shiftColumn.ColumnName="Shift";
                    // This is a constant expression column, so every exported person gets "1st
                    // Shift".
                    shiftColumn.Expression="'1st Shift'";
                    personnel.DefaultView.Table.Columns.Add(shiftColumn);

                    // The columns are renamed before the row loops, so every later lookup by
                    // column name must use the new names.
                    personnel.DefaultView.Table.Columns["PERSONNELBARCODE"].ColumnName="PersonnelNumber";
                    personnel.DefaultView.Table.Columns["FIRSTNAME"].ColumnName="FirstName";
                    personnel.DefaultView.Table.Columns["HIREDATE"].ColumnName="HireDate";
                    personnel.DefaultView.Table.Columns["LASTNAME"].ColumnName="LastName";
                    personnel.DefaultView.Table.Columns["LOGINNAME"].ColumnName="LoginName";
                    personnel.DefaultView.Table.Columns["SUPERVISOR"].ColumnName="SupervisorName";
                    personnel.DefaultView.Table.Columns["CLASSIFICATION"].ColumnName = "Classification";

                    personnel.Rewind();
                    loadPersonnelGroupHashtable();
                    loadPersonnelHashtable();
                    if (personnel.RowCount > 0)
                    {
                        do
                        {
                            // The null test reads the parent group column while the lookup uses
                            // the person's group id. A person falls back to rootGroupName when
                            // either lookup fails or the group id is -1.
                            if (personnel.IsColumnNull("PARENTPERSONNELGROUP_ID") 
                                || personnelGroupHierarchy[personnel.PERSONNELGROUPID]==null 
                                || personnel.PERSONNELGROUPID==-1)
                            { 
                                personnel.PERSONNELGROUPNAME = rootGroupName;
                            }
                            else
                            {
                                personnel.PERSONNELGROUPNAME = personnelGroupHierarchy[personnel.PERSONNELGROUPID].ToString();
                            }

                            // This strips the top-level "All " prefix as in the course case, e.g.
                            // "All Plant//Line 1" becomes "Plant//Line 1".
                            if (personnel.PERSONNELGROUPNAME.StartsWith("All "))
                            {
                                personnel.PERSONNELGROUPNAME = personnel.PERSONNELGROUPNAME.Substring(4,personnel.PERSONNELGROUPNAME.Length-4);
                            }
                        }
                        while (personnel.MoveNext());
                    }

                    // The column is added after the group pass and filled only in the next pass.
                    personnel.DefaultView.Table.Columns.Add(new DataColumn("SupervisorNumber"));
                    personnel.Rewind();


                    if (personnel.RowCount > 0)
                    {
                        do
                        {
                            // email has commas in the middle of it which screws up csv format.  so strip that out.
                            // also remove spaces and double . 's
                            if (!personnel.IsColumnNull("EMAILADDRESS"))
                            {
                                personnel.EMAILADDRESS=personnel.EMAILADDRESS.Replace(",","").Replace(" ","").Replace("..",".");
                            }

                            // pad the first and last names since they are required field by the web edition personnel import filter requirements
                            if (personnel.IsColumnNull("FIRSTNAME"))
                            {
                                personnel.FIRSTNAME="Missing";
                            }
                                // pad the end of the first name with dashes if it is less than 1 letters.  The webedition site (which is currently only to import files for) requires this.
                                // also pad lastname if less than 1
                            else if (personnel.FIRSTNAME.Length < 1)
                            {
                                // With a final length of 1, only an empty name gets a single "-".
                                // A null name becomes "Missing" instead.
                                personnel.FIRSTNAME=padString(personnel.FIRSTNAME, 1, "-", "END");
                            }

                            if (personnel.IsColumnNull("LASTNAME"))
                            {
                                personnel.LASTNAME="Missing";
                            }
                            else if (personnel.LASTNAME.Length < 1)
                            {
                                personnel.LASTNAME=padString(personnel.LASTNAME, 1, "-", "END");
                            }
                            // padd the personnel number with zeros if less than 3 characters.  The webedition site (which is currently only to import files for) requires this.
                            if (personnel.DataRow["PersonnelNumber"].ToString().Length < 3)
                            {
                                personnel.DataRow["PersonnelNumber"]=padString(personnel.DataRow["PersonnelNumber"].ToString(), 3, "0", "BEGINNING");
                            }
                            
                            // lookup the supervisor's barcode number, and pad that as well
                            if (!personnel.IsColumnNull("SUPERVISOR_ID"))
                            {
                                // The supervisor's barcode is looked up through the personnel
                                // table keyed by PersonnelID. It is then padded like the personnel
                                // number, e.g. "9" becomes "009".
                                personnel.DataRow["SupervisorNumber"] = personnelList[personnel.SUPERVISOR_ID];
                                if (personnel.DataRow["SupervisorNumber"].ToString().Length < 3)
                                {
                                    personnel.DataRow["SupervisorNumber"] = padString(personnel.DataRow["SupervisorNumber"].ToString(), 3, "0", "BEGINNING");
                                }
                            }
                            // the value of JobRoleSummary comes from db as "a, b, c".  The webedition encounters a problem when the contents of this field contain commas.
                            // so we will replace that string sequence with pipes.  For example the field would be converted from "a, b, c" to "a|b|c"
                            if(!personnel.IsColumnNull("JOBROLESUMMARY"))
                            {
                                personnel.JOBROLESUMMARY=personnel.DataRow["JOBROLESUMMARY"].ToString().Replace(", ","|").Trim();
                            }
                        }
                        while (personnel.MoveNext());
                    }
                    // convert time field into formatted strings so they are not exported as "unknown" date values
                    DataTable exportData=personnel.DefaultView.Table;
                    Utilities.ConvertDateTimeColumnsToTextFormat(ref exportData);
                    DataSource=exportData;
                    break;
                }

                case "ClassSessionsForWebEdition":
                {
                    ClassSessionsDataView classSession=new ClassSessionsDataView();
                    classSession.LoadAll();
                    classSession.ConvertUTCToLocalTime();
                    // rename columns to be more understandable
                    classSession.DefaultView.Table.Columns["CAPACITY"].ColumnName="Capacity";
                    classSession.DefaultView.Table.Columns["COURSETITLE"].ColumnName="CourseTitle";
                    classSession.DefaultView.Table.Columns["COURSEVERSION"].ColumnName="CourseVersion";
                    classSession.DefaultView.Table.Columns["ENROLLEDSTUDENTS"].ColumnName="EnrolledStudents";
                    classSession.DefaultView.Table.Columns["FIXEDCOST"].ColumnName="FixedCost";
                    classSession.DefaultView.Table.Columns["HOURS"].ColumnName="Hours";
                    classSession.DefaultView.Table.Columns["LOCATION"].ColumnName="LocationName";
                    classSession.DefaultView.Table.Columns["NOTES"].ColumnName="Notes";

                    // iterate over table and add CLSXXXXXXX for each id to the session number
                    classSession.Rewind();
                    DataColumn sessionNumber=new DataColumn();
                    sessionNumber.ColumnName="SessionNumber";
                    classSession.DefaultView.Table.Columns.Add(sessionNumber);
                    if (classSession.RowCount>0)
                    {
                        do
                        {
                            // Session numbers are derived from the record id, so the same session
                            // always exports the same number, e.g. id 42 becomes "CLS0000042".
                            classSession.DataRow[sessionNumber.ColumnName]=ConvertIdToSessionNumber(classSession.CLASSSESSIONID);
                        }
                        while(classSession.MoveNext());
                    }

                    classSession.Rewind();
                    if (classSession.RowCount>0)
                    {
                        do
                        {
                            // Subtracting the seconds component truncates to the minute, e.g.
                            // 10:15:42 becomes 10:15:00. Milliseconds are left as they are.
                            classSession.STARTDATETIME=classSession.STARTDATETIME.AddSeconds(-classSession.STARTDATETIME.Second);  // strip out seconds since webedition doesnt display or accept seconds
                            classSession.ENDDATETIME=classSession.ENDDATETIME.AddSeconds(-classSession.ENDDATETIME.Second);  // strip out seconds since webedition doesnt display or accept seconds
                            // Truncation can leave the end before the start. In that case the end
                            // is set equal to the start, giving a zero-length session rather than
                            // a negative one.
                            if(classSession.STARTDATETIME > classSession.ENDDATETIME)
                            {
                                classSession.ENDDATETIME=classSession.STARTDATETIME;
                            }
                        }
                        while(classSession.MoveNext());
                    }


                    // Date columns become text only after the seconds are stripped. Text dates
                    // could no longer be adjusted with AddSeconds.
                    classSession.DefaultView.Table.TableName="ClassSessions";
                    DataTable exportData=classSession.DefaultView.Table;
                    // convert date fields into formatted strings so they are not exported as "unknown" date values
                    Utilities.ConvertDateTimeColumnsToTextFormat(ref exportData);
                    DataSource=exportData;
                    break;
                }
                case "Class Sessions":
				{
					ClassSessionsDataView cs = new ClassSessionsDataView();
					cs.LoadAll();
                    cs.ConvertUTCToLocalTime();
                    cs.DefaultView.Table.TableName="ClassSessions";
                    DataTable exportData=cs.DefaultView.Table;
                    // convert date fields into formatted strings so they are not exported as "unknown" date values
                    Utilities.ConvertDateTimeColumnsToTextFormat(ref exportData);
                    DataSource=exportData;
					break;
                }

                case "Transcripts":
                {
                    TranscriptView transcriptView=new TranscriptView();
                    transcriptView.LoadAll();
                    transcriptView.ConvertUTCToLocalTime();
                    transcriptView.DefaultView.Table.TableName="Transcripts";
                    // convert date fields into formatted strings so they are not exported as "unknown" date values
                    DataTable exportData=transcriptView.DefaultView.Table;
                    Utilities.ConvertDateTimeColumnsToTextFormat(ref exportData);
                    DataSource=exportData;
                    break;
                }

                case "TrainingRecordsForWebEdition":
                {
                    TranscriptView transcriptView=new TranscriptView();
                    transcriptView.LoadAll();
                    transcriptView.ConvertUTCToLocalTime();
                    transcriptView.DefaultView.Table.Columns["PERSONNELNUMBER"].ColumnName="StudentNumber";
                    transcriptView.DefaultView.Table.Columns.Remove("PERSONNELGROUPNAME");
                    DataColumn columnSessionNumber=new DataColumn();
                    columnSessionNumber.ColumnName="SessionNumber";
                    transcriptView.DefaultView.Table.Columns.Add(columnSessionNumber);
                    if (transcriptView.RowCount>0)
                    {
                        // The first pass fills SessionNumber, and a second pass over the rewound
                        // cursor pads the student numbers.
                        transcriptView.Rewind();
                        do
                        {
                            transcriptView.DataRow[columnSessionNumber.ColumnName]=ConvertIdToSessionNumber(transcriptView.CLASSSESSIONID);
                        }
                        while(transcriptView.MoveNext());
                        transcriptView.Rewind();


                        do
                        {

                            // padd the student number with zeros if less than 3 characters.  The webedition site (which is currently only to import files for) requires this.
                            if (transcriptView.DataRow["StudentNumber"].ToString().Length < 3)
                            {
                                // Student numbers are padded the same way as personnel numbers, so
                                // the two files match, e.g. "7" becomes "007".
                                transcriptView.DataRow["StudentNumber"]=padString(transcriptView.DataRow["StudentNumber"].ToString(), 3, "0", "BEGINNING");
                            }

                        }
                        while (transcriptView.MoveNext());
                    }

                    transcriptView.DefaultView.Table.TableName="Transcripts";
                    // convert date fields into formatted strings so they are not exported as "unknown" date values
                    DataTable exportData=transcriptView.DefaultView.Table;
                    Utilities.ConvertDateTimeColumnsToTextFormat(ref exportData);
                    DataSource=exportData;
                    break;
                }

                case "Assignments":
                {
                    RequiredCoursesAllDistinct requiredCourses=new RequiredCoursesAllDistinct();
                    requiredCourses.LoadAll();
                    requiredCourses.ConvertUTCToLocalTime();
                    requiredCourses.DefaultView.Table.TableName="Assignments";
                    DataTable exportData=requiredCourses.DefaultView.Table;
                    // convert date fields into formatted strings so they are not exported as "unknown" date values
                    Utilities.ConvertDateTimeColumnsToTextFormat(ref exportData);
                    DataSource=exportData;
                    break;
                }

                case "Required Training":
                {
                    RequiredCoursesAllWithRequiredVersion requiredCourses=new RequiredCoursesAllWithRequiredVersion();
                    requiredCourses.LoadAll();
                    // The status report update runs before the date columns are turned into text,
                    // so it still works on real date values.
                    requiredCourses.UpdateForStatusReport();
                    requiredCourses.DefaultView.Table.TableName="RequiredTraining";
                    DataTable exportData=requiredCourses.DefaultView.Table;
                    // convert date fields into formatted strings so they are not exported as "unknown" date values
                    Utilities.ConvertDateTimeColumnsToTextFormat(ref exportData);
                    DataSource=exportData;
                    break;
                }

                case "RequirementsForWebEdition":
                {
                    // NOTE this does not use standard filters, the where clause construction is always up to the individual bll export source part for webedition, since it is not common
                    RequiredCoursesAllDistinct requiredCourses=new RequiredCoursesAllDistinct();
                    requiredCourses.LoadAll();

                    requiredCourses.DefaultView.Table.Columns["COURSENUMBER"].ColumnName="CourseNumber";
                    requiredCourses.DefaultView.Table.Columns["INITIALTYPE"].ColumnName="InitialTrainingDueType";
                    requiredCourses.DefaultView.Table.Columns["GRACEPERIODFROMHIREDATE"].ColumnName="GracePeriod";
                    requiredCourses.DefaultView.Table.Columns["RECERTIFICATIONVALUE"].ColumnName="RetrainingPeriod";
                    requiredCourses.DefaultView.Table.Columns["REQTYPE"].ColumnName="AssignmentScope";
                    requiredCourses.DefaultView.Table.Columns.Add(new DataColumn("RequirementNumber"));
                    requiredCourses.DefaultView.Table.Columns.Add(new DataColumn("GracePeriodUnits"));
                    requiredCourses.DefaultView.Table.Columns.Add(new DataColumn("RetrainingFrequency"));
                    requiredCourses.DefaultView.Table.Columns.Add(new DataColumn("RetrainingUnits"));
                    requiredCourses.DefaultView.Table.Columns.Add(new DataColumn("AssignmentTarget"));
                    loadPersonnelGroupHashtable();
                    requiredCourses.Rewind();
                    if (requiredCourses.RowCount > 0)
                    {
                        do
                        {
                            // Inside a do/while, continue jumps to the MoveNext condition. Rows
                            // without a REQID keep none of the values below, but they still stay in
                            // the exported table.
                            if (requiredCourses.IsColumnNull("REQID"))
                            {
                                // only import columns that match requirements.  webedition has difference requirements for file imports.  so all non requirements should be skipped or cause the import to crash
                                continue;
                            }
                            requiredCourses.DataRow["GracePeriodUnits"]="Days";
                            // The requirement number is built from the template item id, e.g. 42 gives
                            // "REQ0000042".
                            requiredCourses.DataRow[requiredCourses.DefaultView.Table.Columns["RequirementNumber"]]=ConvertIdToRequirementNumber(requiredCourses.TRAININGTEMPLATEITEMID);

                            // For immediate initial training, the grace period is written as "0", so
                            // it is sent as a known period of zero days.
                            if (requiredCourses.DataRow["InitialTrainingDueType"].ToString().ToLowerInvariant()=="immediately")  // need to set grace period to 0 which implies the field doesnt exist and 0 would be a known period
                            {
                                requiredCourses.DataRow["GracePeriod"]="0";
                            }

                            // Only ids 0, 1 and 2 are mapped. "Calendar Based" keeps the stored
                            // retraining period and takes its units from RECERTIFICATIONUNIT_ID below.
                            // Any other id leaves the frequency empty.
                            switch (requiredCourses.RECERTIFICATIONREQUIREMENT_ID)
                            {
                                case 0:
                                    requiredCourses.DataRow["RetrainingFrequency"]="One Time";
                                    requiredCourses.DataRow["RetrainingUnits"]="Days";
                                    requiredCourses.DataRow["RetrainingPeriod"]=0;
                                    break;
                                case 1:
                                    requiredCourses.DataRow["RetrainingFrequency"]="Calendar Based";
                                    break;
                                case 2:
                                    requiredCourses.DataRow["RetrainingFrequency"]="Version Based";
                                    requiredCourses.DataRow["RetrainingUnits"]="Days";
                                    requiredCourses.DataRow["RetrainingPeriod"]=0;
                                    break;
                            }

                            // When a unit id is present, it overrides the "Days" set above. Unit ids
                            // outside 0 to 3 leave the earlier value unchanged.
                            if (!requiredCourses.IsColumnNull("RECERTIFICATIONUNIT_ID"))
                            {
                                switch (requiredCourses.RECERTIFICATIONUNIT_ID)
                                {
                                    case 0:
                                        requiredCourses.DataRow["RetrainingUnits"]="Days";
                                        break;
                                    case 1:
                                        requiredCourses.DataRow["RetrainingUnits"]="Weeks";
                                        break;
                                    case 2:
                                        requiredCourses.DataRow["RetrainingUnits"]="Months";
                                        break;
                                    case 3:
                                        requiredCourses.DataRow["RetrainingUnits"]="Years";
                                        break;
                                }
                            }

                            switch(requiredCourses.DataRow["AssignmentScope"].ToString())
                            {
                                // For group scope, REQID is used as a group id in the hierarchy built
                                // by loadPersonnelGroupHashtable, with -1 meaning the root group.
                                case "Group":
                                    {
                                        requiredCourses.DataRow["AssignmentTarget"]=GetGroupIdentifier(requiredCourses.REQID);
                                        if (requiredCourses.DataRow["AssignmentTarget"].ToString().StartsWith("All "))  // strip out the leading All for top level ones
                                        {
                                            requiredCourses.DataRow["AssignmentTarget"]=requiredCourses.DataRow["AssignmentTarget"].ToString().Substring(4,requiredCourses.DataRow["AssignmentTarget"].ToString().Length-4);
                                        }
                                        break;
                                    }
                                case "Job":
                                    requiredCourses.DataRow["AssignmentTarget"]=GetJobRoleIdentifier(requiredCourses.REQID);
                                    break;
                                case "Individual":
                                    requiredCourses.DataRow["AssignmentTarget"]=GetPersonIdentifier(requiredCourses.REQID);
                                    break;
                                default:
                                    break;
                            }

                            // now that we've figured out the assignment target, pad only the personnel (assignments) with 0's if it's less than 3 chars
                            if (requiredCourses.DataRow["AssignmentScope"].ToString()=="Individual" && requiredCourses.DataRow["AssignmentTarget"].ToString().Length < 3)
                            {
                                requiredCourses.DataRow["AssignmentTarget"]=padString(requiredCourses.DataRow["AssignmentTarget"].ToString(), 3, "0", "BEGINNING");
                            }

                        }while (requiredCourses.MoveNext());
                    }

                    requiredCourses.DefaultView.Table.TableName="RequiredTraining";
                    DataTable exportData=requiredCourses.DefaultView.Table;
                    // convert date fields into formatted strings so they are not exported as "unknown" date values
                    Utilities.ConvertDateTimeColumnsToTextFormat(ref exportData);
                    DataSource=exportData;
					break;
                }

                case "Audit Trail":
                {
                    AuditTrailLog targetTable=new AuditTrailLog();
                    targetTable.LoadAll();
                    targetTable.ConvertUTCToLocalTime();
                    targetTable.DefaultView.Table.TableName="AuditTrail";
                    DataTable exportData=targetTable.DefaultView.Table;
                    // convert date fields into formatted strings so they are not exported as "unknown" date values
                    Utilities.ConvertDateTimeColumnsToTextFormat(ref exportData);
                    DataSource=exportData;
                    break;


                }
            }
        }


        /// <summary>
        /// Each case reads the table left in DataSource by GetData for the same record type, so
        /// GetData must run first with the same SelectedRecordType. Record types outside these
        /// three write no files.
        /// </summary>
        public void ExportFileAttachments(string folderPath)
        {
            switch (SelectedRecordType)
            {
                case "CoursesForWebEdition":
                {
                    // GetData removed COURSEID, so each course's id is found by its padded number.
                    loadCourseHashtable();
                    foreach (DataRow dr in DataSource.Rows)
                    {
                        // DataColumnCollection lookups fall back to a case-insensitive match, so
                        // "COURSENUMBER" still finds the column renamed to "CourseNumber" in
                        // GetData.
                        string recordNumber=dr["COURSENUMBER"].ToString();
                        foreach (DictionaryEntry course in courseHashtable)
                        {
                            if (padString(course.Value.ToString(), 3, "0", "BEGINNING")==recordNumber)
                            {
                                saveFileFromDatabaseToDisk((int)course.Key,recordNumber,"Course",folderPath);
                            }
                        }
                    }
                    break;
                }
                case "PersonnelForWebEdition":
                {
                    foreach (DataRow dr in DataSource.Rows)
                    {
                        int id=Convert.ToInt32(dr[0]);
                        string recordNumber=dr["PersonnelNumber"].ToString();
                        saveFileFromDatabaseToDisk(id,recordNumber,"Person",folderPath);
                    }
                    break;
                }
                case "ClassSessionsForWebEdition":
                {
                    foreach (DataRow dr in DataSource.Rows)
                    {
                        int id=Convert.ToInt32(dr[0]);
                        // The name reuses the same "CLS" form written to the SessionNumber column,
                        // so files line up with the exported session rows.
                        string recordNumber=ConvertIdToSessionNumber(Convert.ToInt32(dr["CLASSSESSIONID"]));
                        saveFileFromDatabaseToDisk(id,recordNumber,"ClassSession",folderPath);
                    }
                    break;
                }
                    
            }
        }

        private string GetGroupIdentifier(int id)
        {
            if (id == -1)
                return rootGroupName;
            else
            {
                // An id that is not in the hierarchy gives an empty identifier.
                return Convert.ToString(personnelGroupHierarchy[id]);
            }
        }

        /// <summary>
        /// Each call loads one pick list row, so this runs one query per job-scoped requirement.
        /// </summary>
        private string GetJobRoleIdentifier(int id)
        {
            PickListValues pl=new PickListValues();
            pl.LoadByPrimaryKey(id);
            return pl.DisplayText;
        }

        /// <summary>
        /// Each call loads one personnel row and returns the barcode used as the person's number.
        /// </summary>
        private string GetPersonIdentifier(int id)
        {
            Personnel person=new Personnel();
            person.LoadByPrimaryKey(id);
            return person.PersonnelBarcode;
        }

        /// <summary>
        /// this is needed when pulling the course catalog for the web edition to replace category id with devolved hierarchy
		/// instead of the complicated decorated course category setup.
        /// </summary>
        private void loadCourseCategoryHashtable()
        {
            courseCategoryHierarchy = new Hashtable();
            CourseCategorySelectionValues child = new CourseCategorySelectionValues();
            child.Load();
            child.Rewind();
            if (child.RowCount == 0)
            {
                return;
            }

            do
            {
                // Hashtable.Add throws on a duplicate key, so each CHILDCATEGORYID must appear
                // once in the selection values. " >> " separators become "//", so "All Safety >>
                // Fire" is stored as "All Safety//Fire".
                courseCategoryHierarchy.Add(child.DataRow["CHILDCATEGORYID"], child.DataRow["HIERARCHY"].ToString().Replace(" >> ","//"));
            }
            while (child.MoveNext());
        }

        private void loadCourseHashtable()
        {
            courseHashtable=new Hashtable();
            Courses courses=new Courses();
            courses.LoadAll();
            courses.Rewind();
            if (courses.RowCount == 0)
            {
                return;
            }
            do{
                // Course ids must be unique here, or Add throws.
                courseHashtable.Add(courses.CourseID,courses.CourseNumber.Replace(" >> ","//"));
            }
            while (courses.MoveNext());
        }

        private void loadPersonnelGroupHashtable()
        {
            personnelGroupHierarchy = new Hashtable();
            PersonnelGroupsSelectionValues child = new PersonnelGroupsSelectionValues();
            child.Load();
            child.Rewind();
            if (child.RowCount == 0)
            {
                return;
            }

            do
            {
                // The same rule applies here: a repeated CHILDGROUPID throws, and the hierarchy
                // text is flattened with "//" in place of " >> ".
                personnelGroupHierarchy.Add(child.DataRow["CHILDGROUPID"], child.DataRow["HIERARCHY"].ToString().Replace(" >> ","//"));
            }
            while (child.MoveNext());
        }

        /// <summary>
        /// use only for looking up personnel barcode # for supervisor
        /// </summary>
        private void loadPersonnelHashtable()
        {
            personnelList = new Hashtable();
            PersonnelDataView personnel=new PersonnelDataView();
            personnel.LoadAll();
            personnel.Rewind();
            if (personnel.RowCount == 0)
            {
                return;
            }

            do
            {
                // Keys are the boxed PersonnelID values from the row. Lookups elsewhere must use
                // the same value type for the key, or Hashtable treats them as different keys and
                // returns null.
                personnelList.Add(personnel.DataRow["PersonnelID"], personnel.DataRow["PersonnelBarcode"].ToString().Replace(" >> ","//"));
            }
            while (personnel.MoveNext());
        }

        /// <summary>
        /// Padding only lengthens the value and never truncates it. Any padLocation other than
        /// "END" pads at the front. For example, ("7", 3, "0", "BEGINNING") gives "007" and ("ab",
        /// 3, "-", "END") gives "ab-". A string already at finalLength or longer is returned
        /// unchanged.
        /// </summary>
        private string padString(string stringToPad, int finalLength, string padCharacter, string padLocation)
        {
            if (stringToPad.Length >= finalLength)
            {
                return stringToPad;
            }

            // pad the string with characters passed in until it is minimally as long as the length parameter
            int paddingLength=finalLength-stringToPad.Length;
            // The loop adds one padCharacter per missing position. A multi-character padCharacter
            // would therefore overshoot finalLength.
            for (int i=0; i<paddingLength; i++)
            {
                if (padLocation=="END")
                {
                    stringToPad+=padCharacter;
                }
                else
                {
                    stringToPad=padCharacter+stringToPad;
                }
            }
            return stringToPad;
        }

        /// <summary>
        /// Converts the record id to a scheduler session number used in the Web Edition UI
        /// </summary>
        public string ConvertIdToSessionNumber(int id)
        {
            // The id is left-padded with zeros to 7 digits, e.g. 42 gives "CLS0000042". PadLeft
            // never truncates, so an id of 8 or more digits comes out longer than 10 characters.
            return "CLS"+id.ToString().PadLeft(7,'0');
        }

        /// <summary>
        /// Converts the record id to a scheduler file requirement number used in the Web Edition UI
        /// </summary>
        public string ConvertIdToRequirementNumber(int id)
        {
            // This uses the same form with a "REQ" prefix, e.g. 42 gives "REQ0000042".
            return "REQ"+id.ToString().PadLeft(7,'0');
        }

        /// <summary>
        /// Gets the file data using a pkey, used for exporting file attachments
        /// </summary>
        private byte[] getFileByFileId(int fileId)
        {
            FileAttachments fa=new FileAttachments();
            fa.LoadByPrimaryKey(fileId);
            if (fa.FileData==null)
            {
                throw new ApplicationException("Null file in database");
            }
            return fa.FileData;
        }


        /// <summary>
        /// Only the id, picture flag, file name and owning record columns are selected, so FileData
        /// is not filled on these rows. Record_ID and RecordType are ANDed, so both must match.
        /// </summary>
        private FileAttachments getFileMetaData(int relatedRecordId, string recordType)  // record type is course, personnel, sessions
        {
            FileAttachments query=new FileAttachments();
            query.Query.AddResultColumn("FileAttachmentID");
            query.Query.AddResultColumn("IsPicture");
            query.Query.AddResultColumn("FileName");
            query.Query.AddResultColumn("Record_ID");
            query.Query.AddResultColumn("RecordType");
            query.Where.Record_ID.Value=relatedRecordId;
            query.Where.Record_ID.Operator=MyGeneration.dOOdads.WhereParameter.Operand.Equal;
            query.Where.RecordType.Conjuction=MyGeneration.dOOdads.WhereParameter.Conj.AND;
            query.Where.RecordType.Value=recordType;
            query.Where.RecordType.Operator=MyGeneration.dOOdads.WhereParameter.Operand.Equal;
            query.Query.Load();
            return query;
        }

        /// <summary>
        /// Writes a file to disk for file attachment exporting
        /// </summary>
        private void saveFile(byte[] fileData, string filePath)
        {
            FileManager.CreateFile(fileData, filePath);
        }

        /// <summary>
        /// Retrieves a file from the database and saves it to the specified folder on disk.  This is used for exporting file attachmetns.
        /// </summary>
        /// <param name="recordType">Course, Personnel, etc</param>
        private void saveFileFromDatabaseToDisk(int relatedRecordId, string relatedRecordNumber, string recordType, string folderPath)
        {
            string separator="---";
            FileAttachments attachmentMetaData=getFileMetaData(relatedRecordId, recordType);
            if (attachmentMetaData.RowCount>0)
            {
                do
                {
                    string fileName=attachmentMetaData.FileName;
                    // The blob is loaded by its own key because getFileMetaData selects only
                    // descriptive columns. A null blob throws, which ends the export of all later
                    // rows and records.
                    byte[] fileBytes=getFileByFileId(attachmentMetaData.FileAttachmentID);
                    string fileType=attachmentMetaData.IsPicture ? "Pic" : "File";
                    saveFile(fileBytes, folderPath+"//"+recordType+separator+relatedRecordNumber+separator+fileType+separator+fileName);
                }
                while(attachmentMetaData.MoveNext());
            }
        }

        /// <summary>
        /// The right outer join keeps courses with no default trainer. The inner join on
        /// CourseCategory drops courses whose category id has no matching row. The lowercase
        /// aliases set the column names that the renames in GetData look up.
        /// </summary>
        private string sqlForCourses()
        {
            return @"select 
    ""Courses"".""CourseID"" courseid,
    ""Courses"".""CourseCategory_ID"" coursecategory_id,
    ""Courses"".""CourseNumber"" coursenumber,
    ""Courses"".""CourseTitle"" coursetitle,
    ""Courses"".""DefaultLocation_ID"" defaultlocation_id,
    ""Courses"".""DefaultTrainer_ID"" defaulttrainer_id,
    ""Courses"".""Status_ID"" status_id,
    ""Courses"".""DateCreated"" datecreated,
    ""Courses"".""DateUpdated"" dateupdated,
    ""Courses"".""Credits"" credits,
    currentcourseversionsall.""CurrentCourseVersion"" currentcourseversion,
    ""CourseVersionHistory"".""EffectiveDate"" currenteffectivedate,
    ""CourseVersionHistory"".""DocumentNumber"" currentdocumentnumber,
    ""CourseVersionHistory"".""DocumentTitle"" currentdocumenttitle,
    ""CourseVersionHistory"".""DocumentVersion"" currentdocumentversion,
    ""CourseVersionHistory"".""ExpirationDate"" currentdocumentexpirationdate,
    ""CourseCategory"".""CourseCategoryName"" coursecategory,
    personnelview.displayname defaulttrainer,
    ""PickListValues"".""DisplayText"" defaultlocation,
    ""Courses"".""DefaultFixedCost"" defaultfixedcost,
    ""Courses"".""DefaultStudentCost"" defaultstudentcost,
    ""Courses"".""NOTES""
from personnelview
   right outer join ""Courses"" on (personnelview.personnelid = ""Courses"".""DefaultTrainer_ID"")
   left outer join currentcourseversionsall on (""Courses"".""CourseID"" = currentcourseversionsall.""Course_ID"")
   left outer join ""CourseVersionHistory"" on (currentcourseversionsall.""Course_ID"" = ""CourseVersionHistory"".""Course_ID"") and (currentcourseversionsall.""CurrentCourseVersion"" = ""CourseVersionHistory"".""CourseVersion"")
   inner join ""CourseCategory"" on (""Courses"".""CourseCategory_ID"" = ""CourseCategory"".""CourseCategoryID"")
   left outer join ""PickListValues"" on (""Courses"".""DefaultLocation_ID"" = ""PickListValues"".""PickListValueID"")
;";
        }
    }
}
