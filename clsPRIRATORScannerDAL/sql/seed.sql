-- Reference rows the program needs and a first contest and sign-in (admin / admin). Loaded by load.sh after
-- schema.sql and the procedures.

INSERT INTO `tblCountry` (`Country`, `CountryAS3`, `FullName`) VALUES
  ('US', 'USA', 'United States'), ('CA', 'CAN', 'Canada'), ('MX', 'MEX', 'Mexico');

-- Coordinators are always saved with MasterID 1 (frmContestEditCoordinator).
INSERT INTO `tblMaster` (`MasterID`, `Country`, `ModifiedBy`) VALUES (1, 'US', 'setup');

-- The forms use TestTypeID 6 for objective, 7 speech, 8 interview; Review All Scores sizes its essay grid from the
-- TestTypeID 10 tests and shows them as "essay", so 10 is Essay. "Essay New" (the import's tests named so) shares
-- the Essay rooms.
INSERT INTO `tblTestType` (`TestTypeID`, `Name`, `AnswerInAlpha`, `ModifiedBy`) VALUES
  (6, 'Objective', 1, 'setup'), (7, 'Speech', 0, 'setup'), (8, 'Interview', 0, 'setup'),
  (9, 'Essay New', 0, 'setup'), (10, 'Essay', 0, 'setup');

-- clsScan/ComPortStatus: scanner 1 is the Renvivik USB, 2 and 3 speak the Apperson command set; the pre-slug
-- forms tell sheet layouts apart by ScannerType "Renvivik", "Apperson" and "Apperson 3000".
INSERT INTO `tblScanner` (`ScannerID`, `ScannerModel`, `ScannerType`, `ModifiedBy`) VALUES
  (1, 'Renvivik USB', 'Renvivik', 'setup'), (2, 'Renvivik ET1', 'Apperson', 'setup'), (3, 'Apperson 3000', 'Apperson 3000', 'setup');

-- New students get StatusID 1 (frmStudentEdit).
INSERT INTO `tblStatus` (`StatusID`, `ModifiedBy`) VALUES (1, 'setup');

INSERT INTO `tblContactType` (`ContactTypeID`, `Name`, `ModifiedBy`) VALUES
  (1, 'Email', 'setup'), (2, 'Fax', 'setup'), (3, 'Mobile', 'setup'), (4, 'Phone', 'setup');

INSERT INTO `tblContest` (`ContestID`, `Name`, `OrganizationName`, `City`, `State`, `StartDate`, `EndDate`,
  `NumberOfJudgesSpeech`, `NumberOfJudgesInterview`, `NumberOfJudgesEssay`, `MasterID`, `ModifiedBy`) VALUES
  (1, 'First Contest', 'PRIRATOR', 'Springfield', 'IL', '2025-03-01', '2025-03-02', 3, 3, 3, 1, 'setup');

-- A team needs a category of its contest (frmAddTeam) and a student one of three classes, picked from the last
-- digits of the student number (01-03, 04-06, 07-09: frmAddTeam); no form adds them (they come with Download
-- Changes or an import), so the first contest has them.
INSERT INTO `tblCategory` (`ContestID`, `Name`, `ModifiedBy`) VALUES (1, 'General', 'setup');
INSERT INTO `tblClass` (`ContestID`, `Name`, `ModifiedBy`) VALUES
  (1, 'Honors', 'setup'), (1, 'Scholastic', 'setup'), (1, 'Varsity', 'setup');

-- Password = lowercase hex SHA-256 of the UTF-8 bytes of Salt + password ("admin").
INSERT INTO `tblCredential` (`CredentialID`, `Username`, `Password`, `Salt`, `Name`, `Country`, `Admin`, `LastContestID`, `ModifiedBy`) VALUES
  (1, 'admin', '06171c5dcca27e0ab3e6d8863cfcfd8f46bc450ae8450741b7174aba639cbc66', 'q7Vx2LmP9rTz4KcW', 'Administrator', 'US', 1, 1, 'setup'),
  -- frmPostCompetition offers "Export To Holding" to the user reportadmin only (password reportadmin).
  (2, 'reportadmin', '79bd18b16582e8fa5a9e91e5030fefcc3174c910be3ee8e69fbf0e763eb5a1c9', 'Hn3sW8dQ5yLb2XvR', 'Report Administrator', 'US', 0, 1, 'setup');
