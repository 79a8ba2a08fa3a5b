-- Tables and views of the training database that the business layer reads (PostgreSQL).
-- Times are stored as UTC. Categories and groups hang from the -1 roots.

CREATE TABLE "PickListValues" (
    "PickListValueID" integer PRIMARY KEY,
    "PickListType" text NOT NULL,
    "DisplayText" text NOT NULL
);

CREATE TABLE "CourseCategory" (
    "CourseCategoryID" integer PRIMARY KEY,
    "ParentCategory_ID" integer,
    "CourseCategoryName" text NOT NULL
);

CREATE TABLE "PersonnelGroups" (
    "PersonnelGroupID" integer PRIMARY KEY,
    "ParentGroup_ID" integer,
    "PersonnelGroupName" text NOT NULL
);

CREATE TABLE "Personnel" (
    "PersonnelID" integer PRIMARY KEY,
    "PersonnelBarcode" text NOT NULL,
    "FirstName" text,
    "LastName" text,
    "LoginName" text,
    "EmailAddress" text,
    "HireDate" timestamp,
    "Classification" text,
    "PersonnelGroup_ID" integer NOT NULL,
    "Supervisor_ID" integer,
    "DateCreated" timestamp NOT NULL,
    "DateUpdated" timestamp NOT NULL
);

-- A person's job roles, which are pick list values.
CREATE TABLE "PersonnelJobFunctions" (
    "Personnel_ID" integer NOT NULL,
    "JobRole_ID" integer NOT NULL,
    PRIMARY KEY ("Personnel_ID", "JobRole_ID")
);

CREATE TABLE "Courses" (
    "CourseID" integer PRIMARY KEY,
    "CourseCategory_ID" integer NOT NULL,
    "CourseNumber" text NOT NULL,
    "CourseTitle" text,
    "DefaultLocation_ID" integer,
    "DefaultTrainer_ID" integer,
    "Status_ID" integer NOT NULL,
    "DateCreated" timestamp NOT NULL,
    "DateUpdated" timestamp NOT NULL,
    "Credits" numeric(6,2),
    "DefaultFixedCost" numeric(10,2),
    "DefaultStudentCost" numeric(10,2),
    "NOTES" bytea
);

CREATE TABLE "CourseVersionHistory" (
    "CourseVersionHistoryID" integer PRIMARY KEY,
    "Course_ID" integer NOT NULL,
    "CourseVersion" integer NOT NULL,
    "EffectiveDate" date,
    "DocumentNumber" text,
    "DocumentTitle" text,
    "DocumentVersion" text,
    "ExpirationDate" date
);

CREATE TABLE "ClassSessions" (
    "ClassSessionID" integer PRIMARY KEY,
    "Course_ID" integer NOT NULL,
    "CourseVersion" integer NOT NULL,
    "StartDateTime" timestamp NOT NULL,
    "EndDateTime" timestamp NOT NULL,
    "Location_ID" integer,
    "Capacity" integer,
    "FixedCost" numeric(10,2),
    "Hours" numeric(6,2),
    "Notes" text,
    "DateCreated" timestamp NOT NULL,
    "DateUpdated" timestamp NOT NULL
);

CREATE TABLE "Transcripts" (
    "TranscriptID" integer PRIMARY KEY,
    "Personnel_ID" integer NOT NULL,
    "ClassSession_ID" integer NOT NULL,
    "Status_ID" integer NOT NULL,
    "CompletionDate" timestamp,
    "DateCreated" timestamp NOT NULL,
    "DateUpdated" timestamp NOT NULL
);

-- A required course: its initial due type ('Immediately' or 'Grace Period'), retraining kind
-- (0 one time, 1 calendar based, 2 version based) and unit (0 days, 1 weeks, 2 months, 3 years).
CREATE TABLE "TrainingTemplateItems" (
    "TrainingTemplateItemID" integer PRIMARY KEY,
    "Course_ID" integer NOT NULL,
    "RequiredVersion" integer NOT NULL,
    "InitialType" text NOT NULL,
    "GracePeriodFromHireDate" integer,
    "RecertificationRequirement_ID" integer NOT NULL,
    "RecertificationValue" integer,
    "RecertificationUnit_ID" integer,
    "DateCreated" timestamp NOT NULL,
    "DateUpdated" timestamp NOT NULL
);

-- Whom a template item is required of: a group, a job role or one person (Req_ID).
CREATE TABLE "TrainingRequirements" (
    "TrainingRequirementID" integer PRIMARY KEY,
    "TrainingTemplateItem_ID" integer NOT NULL,
    "ReqType" text NOT NULL,
    "Req_ID" integer NOT NULL
);

-- RecordType is 'Course', 'Person' or 'ClassSession'; Record_ID is that record's id.
CREATE TABLE "FileAttachments" (
    "FileAttachmentID" integer PRIMARY KEY,
    "Record_ID" integer NOT NULL,
    "RecordType" text NOT NULL,
    "FileName" text NOT NULL,
    "IsPicture" boolean NOT NULL,
    "FileData" bytea
);

CREATE TABLE "AuditTrailLog" (
    "AuditTrailLogID" integer PRIMARY KEY,
    "DateCreated" timestamp NOT NULL,
    "LoginName" text,
    "TableName" text,
    "Record_ID" integer,
    "Action" text
);

INSERT INTO "PickListValues" VALUES
    (15, 'Status', 'Active'), (16, 'Status', 'Inactive'),
    (17, 'TranscriptStatus', 'Complete'), (18, 'TranscriptStatus', 'Exempt');
INSERT INTO "CourseCategory" VALUES (-1, NULL, 'All Categories');
INSERT INTO "PersonnelGroups" VALUES (-1, NULL, 'All Groups');

CREATE VIEW personnelview AS
SELECT "PersonnelID" personnelid, "PersonnelBarcode" personnelbarcode,
    concat_ws(', ', "LastName", "FirstName") displayname
FROM "Personnel";

CREATE VIEW currentcourseversionsall AS
SELECT "Course_ID", max("CourseVersion") "CurrentCourseVersion"
FROM "CourseVersionHistory"
GROUP BY "Course_ID";

CREATE VIEW coursecatalogwithnotes AS
SELECT c."CourseID" courseid, c."CourseCategory_ID" coursecategory_id, c."CourseNumber" coursenumber,
    c."CourseTitle" coursetitle, c."DefaultLocation_ID" defaultlocation_id, c."DefaultTrainer_ID" defaulttrainer_id,
    c."Status_ID" status_id, c."DateCreated" datecreated, c."DateUpdated" dateupdated, c."Credits" credits,
    cv."CurrentCourseVersion" currentcourseversion, v."EffectiveDate" currenteffectivedate,
    v."DocumentNumber" currentdocumentnumber, v."DocumentTitle" currentdocumenttitle,
    v."DocumentVersion" currentdocumentversion, v."ExpirationDate" currentdocumentexpirationdate,
    cc."CourseCategoryName" coursecategory, t.displayname defaulttrainer, l."DisplayText" defaultlocation,
    c."DefaultFixedCost" defaultfixedcost, c."DefaultStudentCost" defaultstudentcost, c."NOTES"
FROM "Courses" c
    LEFT JOIN "CourseCategory" cc ON cc."CourseCategoryID" = c."CourseCategory_ID"
    LEFT JOIN personnelview t ON t.personnelid = c."DefaultTrainer_ID"
    LEFT JOIN currentcourseversionsall cv ON cv."Course_ID" = c."CourseID"
    LEFT JOIN "CourseVersionHistory" v ON v."Course_ID" = c."CourseID" AND v."CourseVersion" = cv."CurrentCourseVersion"
    LEFT JOIN "PickListValues" l ON l."PickListValueID" = c."DefaultLocation_ID";

CREATE VIEW coursestatusview AS
SELECT c."CourseID" courseid, c."CourseNumber" coursenumber, c."CourseTitle" coursetitle,
    c."Status_ID" status_id, s."DisplayText" statusdisplay
FROM "Courses" c JOIN "PickListValues" s ON s."PickListValueID" = c."Status_ID";

CREATE VIEW courseverswithreqaggregates AS
SELECT v."Course_ID" course_id, c."CourseNumber" coursenumber, c."CourseTitle" coursetitle,
    v."CourseVersion" courseversion,
    (SELECT count(*)::integer FROM "TrainingTemplateItems" i
        JOIN "TrainingRequirements" r ON r."TrainingTemplateItem_ID" = i."TrainingTemplateItemID"
        WHERE i."Course_ID" = v."Course_ID" AND i."RequiredVersion" = v."CourseVersion") requirementcount
FROM "CourseVersionHistory" v JOIN "Courses" c ON c."CourseID" = v."Course_ID";

-- HIERARCHY is the path of names from the root: "All " and the top-level name, then " >> " and
-- each name below it, e.g. "All Safety >> Fire"; the -1 root itself is "All Categories".
CREATE VIEW coursecategoryselectionvalues AS
WITH RECURSIVE tree (childcategoryid, hierarchy) AS (
    SELECT "CourseCategoryID", "CourseCategoryName" FROM "CourseCategory" WHERE "ParentCategory_ID" IS NULL
    UNION ALL
    SELECT c."CourseCategoryID",
        CASE WHEN c."ParentCategory_ID" = -1 THEN 'All ' || c."CourseCategoryName"
            ELSE t.hierarchy || ' >> ' || c."CourseCategoryName" END
    FROM "CourseCategory" c JOIN tree t ON c."ParentCategory_ID" = t.childcategoryid
)
SELECT childcategoryid, hierarchy FROM tree;

CREATE VIEW personnelgroupsselectionvalues AS
WITH RECURSIVE tree (childgroupid, hierarchy) AS (
    SELECT "PersonnelGroupID", "PersonnelGroupName" FROM "PersonnelGroups" WHERE "ParentGroup_ID" IS NULL
    UNION ALL
    SELECT g."PersonnelGroupID",
        CASE WHEN g."ParentGroup_ID" = -1 THEN 'All ' || g."PersonnelGroupName"
            ELSE t.hierarchy || ' >> ' || g."PersonnelGroupName" END
    FROM "PersonnelGroups" g JOIN tree t ON g."ParentGroup_ID" = t.childgroupid
)
SELECT childgroupid, hierarchy FROM tree;

CREATE VIEW personneldataviewwithsupv AS
SELECT p."PersonnelID" personnelid, p."PersonnelBarcode" personnelbarcode, p."FirstName" firstname,
    p."LastName" lastname, p."LoginName" loginname, p."EmailAddress" emailaddress, p."HireDate" hiredate,
    p."Classification" classification, p."PersonnelGroup_ID" personnelgroupid,
    g."PersonnelGroupName" personnelgroupname, g."ParentGroup_ID" parentpersonnelgroup_id,
    p."Supervisor_ID" supervisor_id, s.displayname supervisor,
    (SELECT string_agg(j."DisplayText", ', ' ORDER BY j."DisplayText") FROM "PersonnelJobFunctions" f
        JOIN "PickListValues" j ON j."PickListValueID" = f."JobRole_ID"
        WHERE f."Personnel_ID" = p."PersonnelID") jobrolesummary,
    p."DateCreated" datecreated, p."DateUpdated" dateupdated
FROM "Personnel" p
    JOIN "PersonnelGroups" g ON g."PersonnelGroupID" = p."PersonnelGroup_ID"
    LEFT JOIN personnelview s ON s.personnelid = p."Supervisor_ID";

CREATE VIEW classsessionsdataview AS
SELECT s."ClassSessionID" classsessionid, c."CourseNumber" coursenumber, c."CourseTitle" coursetitle,
    s."CourseVersion" courseversion, s."StartDateTime" startdatetime, s."EndDateTime" enddatetime,
    l."DisplayText" location, s."Capacity" capacity,
    (SELECT count(*)::integer FROM "Transcripts" t WHERE t."ClassSession_ID" = s."ClassSessionID") enrolledstudents,
    s."FixedCost" fixedcost, s."Hours" hours, s."Notes" notes, s."DateCreated" datecreated, s."DateUpdated" dateupdated
FROM "ClassSessions" s
    JOIN "Courses" c ON c."CourseID" = s."Course_ID"
    LEFT JOIN "PickListValues" l ON l."PickListValueID" = s."Location_ID";

CREATE VIEW transcriptview AS
SELECT t."TranscriptID" transcriptid, p."PersonnelID" personnelid, p."PersonnelBarcode" personnelnumber,
    concat_ws(', ', p."LastName", p."FirstName") personnelname, g."PersonnelGroupName" personnelgroupname,
    s."ClassSessionID" classsessionid, c."CourseNumber" coursenumber, c."CourseTitle" coursetitle,
    s."CourseVersion" courseversion, s."StartDateTime" startdatetime, t."CompletionDate" completiondate,
    st."DisplayText" statusdisplay, t."DateCreated" datecreated, t."DateUpdated" dateupdated
FROM "Transcripts" t
    JOIN "Personnel" p ON p."PersonnelID" = t."Personnel_ID"
    JOIN "PersonnelGroups" g ON g."PersonnelGroupID" = p."PersonnelGroup_ID"
    JOIN "ClassSessions" s ON s."ClassSessionID" = t."ClassSession_ID"
    JOIN "Courses" c ON c."CourseID" = s."Course_ID"
    JOIN "PickListValues" st ON st."PickListValueID" = t."Status_ID";

-- One row a template item and requirement; REQID and REQTYPE are null for an item required of no one.
CREATE VIEW requiredcoursesalldistinct AS
SELECT DISTINCT i."TrainingTemplateItemID" trainingtemplateitemid, c."CourseNumber" coursenumber,
    c."CourseTitle" coursetitle, i."InitialType" initialtype, i."GracePeriodFromHireDate" graceperiodfromhiredate,
    i."RecertificationRequirement_ID" recertificationrequirement_id, i."RecertificationValue" recertificationvalue,
    i."RecertificationUnit_ID" recertificationunit_id, r."ReqType" reqtype, r."Req_ID" reqid,
    i."DateCreated" datecreated, i."DateUpdated" dateupdated
FROM "TrainingTemplateItems" i
    JOIN "Courses" c ON c."CourseID" = i."Course_ID"
    LEFT JOIN "TrainingRequirements" r ON r."TrainingTemplateItem_ID" = i."TrainingTemplateItemID";

-- One row a person and required course: a group requirement holds for the group's members (-1 for
-- everyone), a job one for the people with that job role. COMPLETEDVERSION is the latest version of
-- the course that the person has a completion date for.
CREATE VIEW requiredcoursesallwithrequiredversion AS
SELECT p."PersonnelID" personnelid, p."PersonnelBarcode" personnelnumber,
    concat_ws(', ', p."LastName", p."FirstName") personnelname, c."CourseID" courseid,
    c."CourseNumber" coursenumber, c."CourseTitle" coursetitle, max(i."RequiredVersion") requiredversion,
    (SELECT max(s."CourseVersion") FROM "Transcripts" t
        JOIN "ClassSessions" s ON s."ClassSessionID" = t."ClassSession_ID"
        WHERE t."Personnel_ID" = p."PersonnelID" AND s."Course_ID" = c."CourseID"
            AND t."CompletionDate" IS NOT NULL) completedversion,
    max(i."DateCreated") datecreated, max(i."DateUpdated") dateupdated
FROM "TrainingRequirements" r
    JOIN "TrainingTemplateItems" i ON i."TrainingTemplateItemID" = r."TrainingTemplateItem_ID"
    JOIN "Courses" c ON c."CourseID" = i."Course_ID"
    JOIN "Personnel" p ON (r."ReqType" = 'Individual' AND r."Req_ID" = p."PersonnelID")
        OR (r."ReqType" = 'Group' AND r."Req_ID" IN (-1, p."PersonnelGroup_ID"))
        OR (r."ReqType" = 'Job' AND EXISTS (SELECT 1 FROM "PersonnelJobFunctions" f
            WHERE f."Personnel_ID" = p."PersonnelID" AND f."JobRole_ID" = r."Req_ID"))
GROUP BY p."PersonnelID", c."CourseID";
