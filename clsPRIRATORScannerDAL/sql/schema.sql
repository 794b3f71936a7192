-- Tables of the scoring database for MariaDB (the SQL Server replacement, reached through stubs/SqlServerStandIn).
-- One table per entity class of 003, columns named and typed as the classes' mapped properties; the keys and
-- foreign keys are those of the EDMX (002/Model). Booleans TINYINT(1), dates DATETIME(3). Loaded by load.sh.

CREATE TABLE `tblAnswer` (
  `AnswerID` INT NOT NULL AUTO_INCREMENT,
  `TestID` INT NOT NULL,
  `StudentID` INT NOT NULL,
  `QuestionNumber` INT NOT NULL,
  `Answer` VARCHAR(255),
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (`AnswerID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblAnswerEssay` (
  `AnswerID` INT NOT NULL AUTO_INCREMENT,
  `TestID` INT NOT NULL,
  `StudentID` INT NOT NULL,
  `QuestionNumber` INT NOT NULL,
  `Answer` VARCHAR(255),
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `JudgeNumber` INT NOT NULL,
  `Divergent` TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (`AnswerID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblAnswerInterview` (
  `AnswerID` INT NOT NULL AUTO_INCREMENT,
  `TestID` INT NOT NULL,
  `StudentID` INT NOT NULL,
  `QuestionNumber` INT NOT NULL,
  `Answer` VARCHAR(255),
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `JudgeNumber` INT NOT NULL,
  `Divergent` TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (`AnswerID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblAnswerKey` (
  `AnswerKeyID` INT NOT NULL AUTO_INCREMENT,
  `TestID` INT NOT NULL,
  `QuestionNumber` INT NOT NULL,
  `Answer` VARCHAR(255),
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `MainAnswerKeyID` INT,
  PRIMARY KEY (`AnswerKeyID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblAnswerOverride` (
  `AnswerOverrideID` INT NOT NULL AUTO_INCREMENT,
  `AnswerID` INT NOT NULL,
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (`AnswerOverrideID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblAnswerSpeech` (
  `AnswerID` INT NOT NULL AUTO_INCREMENT,
  `TestID` INT NOT NULL,
  `StudentID` INT NOT NULL,
  `QuestionNumber` INT NOT NULL,
  `Answer` VARCHAR(255),
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `JudgeNumber` INT NOT NULL,
  `Divergent` TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (`AnswerID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblCategory` (
  `CategoryID` INT NOT NULL AUTO_INCREMENT,
  `ContestID` INT NOT NULL,
  `Name` VARCHAR(255),
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (`CategoryID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblClass` (
  `ClassID` INT NOT NULL AUTO_INCREMENT,
  `ContestID` INT NOT NULL,
  `Name` VARCHAR(255),
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `MainClassID` INT,
  PRIMARY KEY (`ClassID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblCoach` (
  `CoachID` INT NOT NULL AUTO_INCREMENT,
  `TeamID` INT NOT NULL,
  `CoachNumber` VARCHAR(255),
  `Name` VARCHAR(255),
  `CoachDescription` TEXT,
  `HeadCoach` TINYINT(1) NOT NULL DEFAULT 0,
  `Address1` VARCHAR(255),
  `Address2` VARCHAR(255),
  `City` VARCHAR(255),
  `Providence` VARCHAR(255),
  `PostalCode` VARCHAR(255),
  `Country` VARCHAR(50),
  `Email` VARCHAR(255),
  `PhoneNumber` VARCHAR(255),
  `Ext` VARCHAR(255),
  `Fax` VARCHAR(255),
  `MainCoachID` INT,
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (`CoachID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblContactType` (
  `ContactTypeID` INT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(255),
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (`ContactTypeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblContest` (
  `ContestID` INT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(255),
  `OrganizationName` VARCHAR(255),
  `Theme` VARCHAR(255),
  `City` VARCHAR(255),
  `State` VARCHAR(255),
  `StartDate` DATETIME(3) NOT NULL,
  `EndDate` DATETIME(3) NOT NULL,
  `NumberOfJudgesSpeech` TINYINT UNSIGNED NOT NULL,
  `NumberOfJudgesInterview` TINYINT UNSIGNED NOT NULL,
  `NumberOfJudgesEssay` TINYINT UNSIGNED NOT NULL,
  `CoachAsProctor` TINYINT(1) NOT NULL DEFAULT 0,
  `AssignRooms` TINYINT(1) NOT NULL DEFAULT 0,
  `ManualEnterStudentID` TINYINT(1) NOT NULL DEFAULT 0,
  `UseTestRoomForEssay` TINYINT(1) NOT NULL DEFAULT 0,
  `LockEvent` TINYINT(1) NOT NULL DEFAULT 0,
  `ThreeDigitTeamNumber` TINYINT(1) NOT NULL DEFAULT 0,
  `FourthRead` TINYINT(1) NOT NULL DEFAULT 0,
  `InterviewStartTimeDay1` DATETIME(3),
  `InterviewEndTimeDay1` DATETIME(3),
  `InterviewStartTimeDay2` DATETIME(3),
  `InterviewEndTimeDay2` DATETIME(3),
  `InterviewTimePerStudent` INT,
  `InterviewTimeBetweenRounds` INT,
  `SpeechStartTimeDay1` DATETIME(3),
  `SpeechEndTimeDay1` DATETIME(3),
  `SpeechStartTimeDay2` DATETIME(3),
  `SpeechEndTimeDay2` DATETIME(3),
  `SpeechTimePerStudent` INT,
  `SpeechTimeBetweenRounds` INT,
  `Logo` LONGBLOB,
  `MainContestID` INT,
  `MasterID` INT NOT NULL,
  `StateDirectorID` INT,
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (`ContestID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblContest_Coordinator_XRef` (
  `Contest_Coordinator_XRefID` INT NOT NULL AUTO_INCREMENT,
  `ContestID` INT NOT NULL,
  `CoordinatorID` INT NOT NULL,
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (`Contest_Coordinator_XRefID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblContestRule` (
  `ContestRuleID` INT NOT NULL AUTO_INCREMENT,
  `ContestID` INT NOT NULL,
  `CoachAsProctor` TINYINT(1) NOT NULL DEFAULT 0,
  `AssignRooms` TINYINT(1) NOT NULL DEFAULT 0,
  `NumberOfJudgesSpeech` INT NOT NULL,
  `NumberOfJudgesInterview` INT NOT NULL,
  `ManualEnterStudentID` TINYINT(1) NOT NULL DEFAULT 0,
  `UseTestRoomForEssay` TINYINT(1) NOT NULL DEFAULT 0,
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (`ContestRuleID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblCoordinator` (
  `CoordinatorID` INT NOT NULL AUTO_INCREMENT,
  `MasterID` INT NOT NULL,
  `Title` VARCHAR(255),
  `Name` VARCHAR(255),
  `Address1` VARCHAR(255),
  `Address2` VARCHAR(255),
  `City` VARCHAR(255),
  `Providence` VARCHAR(255),
  `PostalCode` VARCHAR(255),
  `Country` VARCHAR(50),
  `JobDescription` TEXT,
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (`CoordinatorID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblCoordinatorContact` (
  `CoordinatorContactID` INT NOT NULL AUTO_INCREMENT,
  `CoordinatorID` INT NOT NULL,
  `ContactTypeID` INT NOT NULL,
  `ContactValue` VARCHAR(255),
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (`CoordinatorContactID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblCountry` (
  `Country` VARCHAR(50) NOT NULL,
  `CountryAS3` VARCHAR(50),
  `FullName` VARCHAR(255),
  PRIMARY KEY (`Country`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblCredential` (
  `CredentialID` INT NOT NULL AUTO_INCREMENT,
  `Username` VARCHAR(255),
  `Password` VARCHAR(255),
  `Salt` VARCHAR(255),
  `Name` VARCHAR(255),
  `CredentialDescription` TEXT,
  `Address1` VARCHAR(255),
  `Address2` VARCHAR(255),
  `City` VARCHAR(255),
  `Providence` VARCHAR(255),
  `PostalCode` VARCHAR(255),
  `Country` VARCHAR(50),
  `Admin` TINYINT(1) NOT NULL DEFAULT 0,
  `LastContestID` INT,
  `CoordinatorID` INT,
  `StateDirectorID` INT,
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (`CredentialID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblDivision` (
  `DivisionID` INT NOT NULL AUTO_INCREMENT,
  `ContestID` INT NOT NULL,
  `Name` VARCHAR(255),
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (`DivisionID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblLocation` (
  `LocationID` INT NOT NULL AUTO_INCREMENT,
  `ContestID` INT NOT NULL,
  `Name` VARCHAR(255),
  `Address1` VARCHAR(255),
  `Address2` VARCHAR(255),
  `City` VARCHAR(255),
  `Providence` VARCHAR(255),
  `PostalCode` VARCHAR(255),
  `Country` VARCHAR(50),
  `StartDate` DATETIME(3) NOT NULL,
  `EndDate` DATETIME(3) NOT NULL,
  `StartTime` DATETIME(3),
  `EndTime` DATETIME(3),
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (`LocationID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblMaster` (
  `MasterID` INT NOT NULL AUTO_INCREMENT,
  `Country` VARCHAR(50),
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (`MasterID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblRole` (
  `RoleID` INT NOT NULL AUTO_INCREMENT,
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (`RoleID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblRoom` (
  `RoomID` INT NOT NULL AUTO_INCREMENT,
  `ContestID` INT NOT NULL,
  `TestTypeID` INT NOT NULL,
  `Name` VARCHAR(255),
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `RoomNumber` VARCHAR(255),
  `Capacity` INT,
  `LastSeat` INT,
  `AllSeatsUsed` TINYINT(1),
  `BadgeColor` VARCHAR(255),
  `MainRoomID` INT,
  PRIMARY KEY (`RoomID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblRoomTime` (
  `RoomTimeID` INT NOT NULL AUTO_INCREMENT,
  `RoomID` INT NOT NULL,
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (`RoomTimeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblScanner` (
  `ScannerID` INT NOT NULL AUTO_INCREMENT,
  `ScannerModel` VARCHAR(255),
  `ScannerType` VARCHAR(255),
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (`ScannerID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblStateDirector` (
  `StateDirectorID` INT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(255),
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (`StateDirectorID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblStatus` (
  `StatusID` INT NOT NULL AUTO_INCREMENT,
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (`StatusID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblStudent` (
  `StudentID` INT NOT NULL AUTO_INCREMENT,
  `TeamID` INT NOT NULL,
  `ClassID` INT NOT NULL,
  `FirstName` VARCHAR(255),
  `LastName` VARCHAR(255),
  `Pronunciation` VARCHAR(255),
  `StudentNumber` VARCHAR(255),
  `CanMedal` TINYINT(1) NOT NULL DEFAULT 0,
  `CountScore` TINYINT(1) NOT NULL DEFAULT 0,
  `IsActive` TINYINT(1) NOT NULL DEFAULT 0,
  `StatusID` INT NOT NULL,
  `Transcript` TINYINT(1) NOT NULL DEFAULT 0,
  `ConductCode` TINYINT(1) NOT NULL DEFAULT 0,
  `Permission` TINYINT(1) NOT NULL DEFAULT 0,
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `SeatNumber` INT NOT NULL,
  `TestingRoomID` INT,
  `InterviewRoomID` INT,
  `SpeechRoomID` INT,
  `EssayRoomID` INT,
  `SQRoomID` INT,
  `InterviewTime` DATETIME(3),
  `SpeechTime` DATETIME(3),
  `Alternate` TINYINT(1) NOT NULL DEFAULT 0,
  `Individual` TINYINT(1) NOT NULL DEFAULT 0,
  `SuperQuizRound` INT NOT NULL,
  `GradeLevel` INT NOT NULL,
  `MainStudentID` INT,
  PRIMARY KEY (`StudentID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblStudent_TestRoom_XRef` (
  `Student_TestRoom_XRefID` INT NOT NULL AUTO_INCREMENT,
  `StudentID` INT NOT NULL,
  `RoomID` INT NOT NULL,
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (`Student_TestRoom_XRefID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblStudentTestOverride` (
  `StudentTestOverrideID` INT NOT NULL AUTO_INCREMENT,
  `TestID` INT,
  `StudentID` INT,
  `Score` DECIMAL(18,4),
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (`StudentTestOverrideID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblTeam` (
  `TeamID` INT NOT NULL AUTO_INCREMENT,
  `ContestID` INT NOT NULL,
  `DivisionID` INT NOT NULL,
  `CategoryID` INT NOT NULL,
  `Name` VARCHAR(255),
  `TeamNumber` VARCHAR(255),
  `Address1` VARCHAR(255),
  `Address2` VARCHAR(255),
  `City` VARCHAR(255),
  `Providence` VARCHAR(255),
  `PostalCode` VARCHAR(255),
  `Country` VARCHAR(50),
  `Region` VARCHAR(255),
  `Notes` TEXT,
  `CanMedal` TINYINT(1) NOT NULL DEFAULT 0,
  `CanBumpMedalWinner` TINYINT(1) NOT NULL DEFAULT 0,
  `MainTeamID` INT,
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (`TeamID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblTest` (
  `TestID` INT NOT NULL AUTO_INCREMENT,
  `ContestID` INT NOT NULL,
  `TestTypeID` INT NOT NULL,
  `ScannerID` INT NOT NULL,
  `Name` VARCHAR(255),
  `Abbreviation` VARCHAR(255),
  `TestNumber` INT NOT NULL,
  `NumberOfQuestions` INT NOT NULL,
  `PointsPerQuestion` DECIMAL(18,4) NOT NULL,
  `TotalPoints` INT NOT NULL,
  `Multiplier` DECIMAL(18,4) NOT NULL,
  `MainTestID` INT,
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  PRIMARY KEY (`TestID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblTestType` (
  `TestTypeID` INT NOT NULL AUTO_INCREMENT,
  `Name` VARCHAR(255),
  `Active` TINYINT(1) NOT NULL DEFAULT 1,
  `CreatedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `ModifiedBy` VARCHAR(255),
  `ModifiedDate` DATETIME(3) NOT NULL DEFAULT CURRENT_TIMESTAMP(3),
  `AnswerInAlpha` TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (`TestTypeID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

CREATE TABLE `tblCredential_Team_Xref` (
  `CredentialID` INT NOT NULL,
  `TeamID` INT NOT NULL,
  PRIMARY KEY (`CredentialID`, `TeamID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

ALTER TABLE `tblContest` ADD CONSTRAINT `FK_tblContest_StateDirectorID` FOREIGN KEY (`StateDirectorID`) REFERENCES `tblStateDirector` (`StateDirectorID`);
ALTER TABLE `tblCategory` ADD CONSTRAINT `FK_tblCategory_ContestID` FOREIGN KEY (`ContestID`) REFERENCES `tblContest` (`ContestID`);
ALTER TABLE `tblClass` ADD CONSTRAINT `FK_tblClass_ContestID` FOREIGN KEY (`ContestID`) REFERENCES `tblContest` (`ContestID`);
ALTER TABLE `tblContest_Coordinator_XRef` ADD CONSTRAINT `FK_tblContest_Coordinator_XRef_ContestID` FOREIGN KEY (`ContestID`) REFERENCES `tblContest` (`ContestID`);
ALTER TABLE `tblContestRule` ADD CONSTRAINT `FK_tblContestRule_ContestID` FOREIGN KEY (`ContestID`) REFERENCES `tblContest` (`ContestID`);
ALTER TABLE `tblLocation` ADD CONSTRAINT `FK_tblLocation_ContestID` FOREIGN KEY (`ContestID`) REFERENCES `tblContest` (`ContestID`);
ALTER TABLE `tblRoom` ADD CONSTRAINT `FK_tblRoom_ContestID` FOREIGN KEY (`ContestID`) REFERENCES `tblContest` (`ContestID`);
ALTER TABLE `tblTest` ADD CONSTRAINT `FK_tblTest_ContestID` FOREIGN KEY (`ContestID`) REFERENCES `tblContest` (`ContestID`);
ALTER TABLE `tblTeam` ADD CONSTRAINT `FK_tblTeam_CategoryID` FOREIGN KEY (`CategoryID`) REFERENCES `tblCategory` (`CategoryID`);
ALTER TABLE `tblTeam` ADD CONSTRAINT `FK_tblTeam_DivisionID` FOREIGN KEY (`DivisionID`) REFERENCES `tblDivision` (`DivisionID`);
ALTER TABLE `tblTeam` ADD CONSTRAINT `FK_tblTeam_Country` FOREIGN KEY (`Country`) REFERENCES `tblCountry` (`Country`);
ALTER TABLE `tblCoach` ADD CONSTRAINT `FK_tblCoach_Country` FOREIGN KEY (`Country`) REFERENCES `tblCountry` (`Country`);
ALTER TABLE `tblCoordinator` ADD CONSTRAINT `FK_tblCoordinator_Country` FOREIGN KEY (`Country`) REFERENCES `tblCountry` (`Country`);
ALTER TABLE `tblLocation` ADD CONSTRAINT `FK_tblLocation_Country` FOREIGN KEY (`Country`) REFERENCES `tblCountry` (`Country`);
ALTER TABLE `tblMaster` ADD CONSTRAINT `FK_tblMaster_Country` FOREIGN KEY (`Country`) REFERENCES `tblCountry` (`Country`);
ALTER TABLE `tblCoach` ADD CONSTRAINT `FK_tblCoach_TeamID` FOREIGN KEY (`TeamID`) REFERENCES `tblTeam` (`TeamID`);
ALTER TABLE `tblStudent` ADD CONSTRAINT `FK_tblStudent_TeamID` FOREIGN KEY (`TeamID`) REFERENCES `tblTeam` (`TeamID`);
ALTER TABLE `tblTest` ADD CONSTRAINT `FK_tblTest_TestTypeID` FOREIGN KEY (`TestTypeID`) REFERENCES `tblTestType` (`TestTypeID`);
ALTER TABLE `tblTest` ADD CONSTRAINT `FK_tblTest_ScannerID` FOREIGN KEY (`ScannerID`) REFERENCES `tblScanner` (`ScannerID`);
ALTER TABLE `tblAnswer` ADD CONSTRAINT `FK_tblAnswer_TestID` FOREIGN KEY (`TestID`) REFERENCES `tblTest` (`TestID`);
ALTER TABLE `tblAnswerEssay` ADD CONSTRAINT `FK_tblAnswerEssay_TestID` FOREIGN KEY (`TestID`) REFERENCES `tblTest` (`TestID`);
ALTER TABLE `tblAnswerInterview` ADD CONSTRAINT `FK_tblAnswerInterview_TestID` FOREIGN KEY (`TestID`) REFERENCES `tblTest` (`TestID`);
ALTER TABLE `tblAnswerSpeech` ADD CONSTRAINT `FK_tblAnswerSpeech_TestID` FOREIGN KEY (`TestID`) REFERENCES `tblTest` (`TestID`);
ALTER TABLE `tblAnswerKey` ADD CONSTRAINT `FK_tblAnswerKey_TestID` FOREIGN KEY (`TestID`) REFERENCES `tblTest` (`TestID`);
ALTER TABLE `tblStudentTestOverride` ADD CONSTRAINT `FK_tblStudentTestOverride_TestID` FOREIGN KEY (`TestID`) REFERENCES `tblTest` (`TestID`);
ALTER TABLE `tblCredential` ADD CONSTRAINT `FK_tblCredential_CoordinatorID` FOREIGN KEY (`CoordinatorID`) REFERENCES `tblCoordinator` (`CoordinatorID`);
ALTER TABLE `tblCredential` ADD CONSTRAINT `FK_tblCredential_StateDirectorID` FOREIGN KEY (`StateDirectorID`) REFERENCES `tblStateDirector` (`StateDirectorID`);
ALTER TABLE `tblContest_Coordinator_XRef` ADD CONSTRAINT `FK_tblContest_Coordinator_XRef_CoordinatorID` FOREIGN KEY (`CoordinatorID`) REFERENCES `tblCoordinator` (`CoordinatorID`);
ALTER TABLE `tblCoordinatorContact` ADD CONSTRAINT `FK_tblCoordinatorContact_CoordinatorID` FOREIGN KEY (`CoordinatorID`) REFERENCES `tblCoordinator` (`CoordinatorID`);
ALTER TABLE `tblCoordinatorContact` ADD CONSTRAINT `FK_tblCoordinatorContact_ContactTypeID` FOREIGN KEY (`ContactTypeID`) REFERENCES `tblContactType` (`ContactTypeID`);
ALTER TABLE `tblAnswerOverride` ADD CONSTRAINT `FK_tblAnswerOverride_AnswerID` FOREIGN KEY (`AnswerID`) REFERENCES `tblAnswer` (`AnswerID`);
ALTER TABLE `tblStudent` ADD CONSTRAINT `FK_tblStudent_StatusID` FOREIGN KEY (`StatusID`) REFERENCES `tblStatus` (`StatusID`);
ALTER TABLE `tblRoomTime` ADD CONSTRAINT `FK_tblRoomTime_RoomID` FOREIGN KEY (`RoomID`) REFERENCES `tblRoom` (`RoomID`);
ALTER TABLE `tblStudent_TestRoom_XRef` ADD CONSTRAINT `FK_tblStudent_TestRoom_XRef_RoomID` FOREIGN KEY (`RoomID`) REFERENCES `tblRoom` (`RoomID`);
ALTER TABLE `tblStudent_TestRoom_XRef` ADD CONSTRAINT `FK_tblStudent_TestRoom_XRef_StudentID` FOREIGN KEY (`StudentID`) REFERENCES `tblStudent` (`StudentID`);
ALTER TABLE `tblStudent` ADD CONSTRAINT `FK_tblStudent_ClassID` FOREIGN KEY (`ClassID`) REFERENCES `tblClass` (`ClassID`);
ALTER TABLE `tblRoom` ADD CONSTRAINT `FK_tblRoom_TestTypeID` FOREIGN KEY (`TestTypeID`) REFERENCES `tblTestType` (`TestTypeID`);
ALTER TABLE `tblAnswer` ADD CONSTRAINT `FK_tblAnswer_StudentID` FOREIGN KEY (`StudentID`) REFERENCES `tblStudent` (`StudentID`);
ALTER TABLE `tblAnswerEssay` ADD CONSTRAINT `FK_tblAnswerEssay_StudentID` FOREIGN KEY (`StudentID`) REFERENCES `tblStudent` (`StudentID`);
ALTER TABLE `tblAnswerInterview` ADD CONSTRAINT `FK_tblAnswerInterview_StudentID` FOREIGN KEY (`StudentID`) REFERENCES `tblStudent` (`StudentID`);
ALTER TABLE `tblAnswerSpeech` ADD CONSTRAINT `FK_tblAnswerSpeech_StudentID` FOREIGN KEY (`StudentID`) REFERENCES `tblStudent` (`StudentID`);
ALTER TABLE `tblStudentTestOverride` ADD CONSTRAINT `FK_tblStudentTestOverride_StudentID` FOREIGN KEY (`StudentID`) REFERENCES `tblStudent` (`StudentID`);
ALTER TABLE `tblStudent` ADD CONSTRAINT `FK_tblStudent_TestingRoomID` FOREIGN KEY (`TestingRoomID`) REFERENCES `tblRoom` (`RoomID`);
ALTER TABLE `tblStudent` ADD CONSTRAINT `FK_tblStudent_SpeechRoomID` FOREIGN KEY (`SpeechRoomID`) REFERENCES `tblRoom` (`RoomID`);
ALTER TABLE `tblStudent` ADD CONSTRAINT `FK_tblStudent_SQRoomID` FOREIGN KEY (`SQRoomID`) REFERENCES `tblRoom` (`RoomID`);
ALTER TABLE `tblStudent` ADD CONSTRAINT `FK_tblStudent_EssayRoomID` FOREIGN KEY (`EssayRoomID`) REFERENCES `tblRoom` (`RoomID`);
ALTER TABLE `tblStudent` ADD CONSTRAINT `FK_tblStudent_InterviewRoomID` FOREIGN KEY (`InterviewRoomID`) REFERENCES `tblRoom` (`RoomID`);
ALTER TABLE `tblCredential_Team_Xref` ADD CONSTRAINT `FK_tblCredential_Team_Xref_tblCredential` FOREIGN KEY (`CredentialID`) REFERENCES `tblCredential` (`CredentialID`);
ALTER TABLE `tblCredential_Team_Xref` ADD CONSTRAINT `FK_tblCredential_Team_Xref_tblTeam` FOREIGN KEY (`TeamID`) REFERENCES `tblTeam` (`TeamID`);
