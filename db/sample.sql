-- A small sample of training records, loaded after schema.sql; used by the example and the tests.

INSERT INTO "PickListValues" VALUES
    (2, 'JobRole', 'Operator'), (3, 'JobRole', 'Welder'), (13, 'JobRole', 'Forklift Driver'),
    (20, 'Location', 'Room A');

INSERT INTO "CourseCategory" VALUES (2, -1, 'Safety'), (3, 2, 'Fire'), (4, -1, 'Quality');

INSERT INTO "PersonnelGroups" VALUES (5, -1, 'Plant'), (6, 5, 'Line 1'), (7, -1, 'Office');

INSERT INTO "Personnel" VALUES
    (1, '9', 'Ann', 'Boss', 'aboss', 'ann.boss@example.com', '2020-03-01 05:00', 'Manager', 5, NULL,
        '2026-01-10 12:00', '2026-01-11 12:00'),
    (2, '42', '', 'Doe', 'jdoe', 'j, doe@exa mple..com', '2024-06-03 04:00', 'Hourly', 6, 1,
        '2026-01-10 12:00', '2026-01-11 12:00'),
    (3, '1234', 'Sam', 'Lift', 'slift', NULL, NULL, 'Hourly', 7, 1,
        '2026-01-10 12:00', '2026-01-11 12:00');

INSERT INTO "PersonnelJobFunctions" VALUES (2, 2), (2, 3), (3, 13);

INSERT INTO "Courses" VALUES
    (1, 3, '5', 'QA', 20, 1, 15, '2026-01-10 12:00', '2026-01-11 12:00', 1.5, 100, 10, 'Bring gloves'::bytea),
    (2, -1, '12', NULL, NULL, NULL, 16, '2026-01-10 12:00', '2026-01-11 12:00', NULL, NULL, NULL, NULL),
    (3, 4, '300', 'Welding Basics', NULL, 2, 15, '2026-01-10 12:00', '2026-01-11 12:00', 2, 250, 25, NULL),
    (4, 99, '400', 'Lost Category', NULL, NULL, 15, '2026-01-10 12:00', '2026-01-11 12:00', NULL, NULL, NULL, NULL);

INSERT INTO "CourseVersionHistory" VALUES
    (1, 1, 1, '2025-01-01', 'DOC-5', 'Fire Safety', 'A', NULL),
    (2, 1, 2, '2026-01-01', 'DOC-5', 'Fire Safety', 'B', '2027-01-01'),
    (3, 3, 1, '2025-06-01', 'DOC-300', 'Welding', 'A', NULL);

INSERT INTO "ClassSessions" VALUES
    (42, 1, 2, '2026-03-02 14:15:42', '2026-03-02 16:15:30', 20, 10, 500, 2, 'Bring ID',
        '2026-01-10 12:00', '2026-01-11 12:00'),
    (43, 3, 1, '2026-04-01 13:00', '2026-04-01 15:00', NULL, 8, NULL, 2, NULL,
        '2026-01-10 12:00', '2026-01-11 12:00'),
    (44, 1, 1, '2025-02-03 14:00', '2025-02-03 16:00', 20, 10, NULL, 2, NULL,
        '2025-01-10 12:00', '2025-01-11 12:00');

INSERT INTO "Transcripts" VALUES
    (1, 2, 42, 17, '2026-03-02 16:15', '2026-03-02 17:00', '2026-03-02 17:00'),
    (2, 3, 43, 18, '2026-04-01 15:00', '2026-04-01 16:00', '2026-04-01 16:00'),
    (3, 1, 44, 17, '2025-02-03 16:00', '2025-02-03 17:00', '2025-02-03 17:00');

INSERT INTO "TrainingTemplateItems" VALUES
    (1, 1, 2, 'Immediately', 30, 2, NULL, NULL, '2026-01-10 12:00', '2026-01-11 12:00'),
    (2, 3, 1, 'Grace Period', 30, 1, 12, 2, '2026-01-10 12:00', '2026-01-11 12:00'),
    (3, 1, 1, 'Grace Period', 10, 0, NULL, NULL, '2026-01-10 12:00', '2026-01-11 12:00'),
    (4, 2, 1, 'Grace Period', 5, 0, NULL, NULL, '2026-01-10 12:00', '2026-01-11 12:00');

INSERT INTO "TrainingRequirements" VALUES
    (1, 1, 'Group', 6), (2, 2, 'Job', 13), (3, 3, 'Individual', 1), (4, 1, 'Group', -1);

INSERT INTO "FileAttachments" VALUES
    (1, 1, 'Course', 'syllabus.txt', false, 'course one syllabus'::bytea),
    (2, 3, 'Course', 'welding.txt', false, 'welding notes'::bytea),
    (3, 2, 'Person', 'badge.png', true, 'badge'::bytea),
    (4, 42, 'ClassSession', 'roster.txt', false, 'roster'::bytea);

INSERT INTO "AuditTrailLog" VALUES (1, '2026-01-15 12:00', 'aboss', 'Courses', 1, 'Update');
