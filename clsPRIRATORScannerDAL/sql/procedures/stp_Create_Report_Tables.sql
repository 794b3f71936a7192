-- Stores the contest's post-competition reports as they stand now in the "holding" tables tblSelect_<report>, which
-- the report methods read with SELECT * ... where contestID = @intContestID when the holding box is checked, and
-- the time of it in tblSelect_Report_Date (stp_Select_Temp_Report_Date). Other contests' rows stay as they are.
-- Each holding table has the columns of stp_Build_Score_Reports' temporary table of the same report.
DROP PROCEDURE IF EXISTS stp_Create_Report_Tables;
DELIMITER //
CREATE PROCEDURE stp_Create_Report_Tables(IN intContestID INT)
BEGIN
  DECLARE EXIT HANDLER FOR SQLEXCEPTION BEGIN ROLLBACK; RESIGNAL; END;
  CALL stp_Build_Score_Reports(intContestID);
  CREATE TABLE IF NOT EXISTS tblSelect_Team_OverAll_Score_By_Contest LIKE tmpSelect_Team_OverAll_Score_By_Contest;
  CREATE TABLE IF NOT EXISTS tblSelect_Team_OverAll_Score_By_Test_By_Contest
    LIKE tmpSelect_Team_OverAll_Score_By_Test_By_Contest;
  CREATE TABLE IF NOT EXISTS tblSelect_Team_Objective_Score_By_Contest LIKE tmpSelect_Team_Objective_Score_By_Contest;
  CREATE TABLE IF NOT EXISTS tblSelect_Student_OverAll_Score_By_Contest LIKE tmpSelect_Student_OverAll_Score_By_Contest;
  CREATE TABLE IF NOT EXISTS tblSelect_Student_OverAll_Score_By_Test_By_Contest
    LIKE tmpSelect_Student_OverAll_Score_By_Test_By_Contest;
  CREATE TABLE IF NOT EXISTS tblSelect_Team_Individual_Rankings LIKE tmpSelect_Team_Individual_Rankings;
  CREATE TABLE IF NOT EXISTS tblSelect_Report_Date (
    ContestID INT NOT NULL PRIMARY KEY,
    ReportDate DATETIME(3) NOT NULL
  ) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

  START TRANSACTION;
  DELETE FROM tblSelect_Team_OverAll_Score_By_Contest WHERE ContestID = intContestID;
  INSERT INTO tblSelect_Team_OverAll_Score_By_Contest SELECT * FROM tmpSelect_Team_OverAll_Score_By_Contest;
  DELETE FROM tblSelect_Team_OverAll_Score_By_Test_By_Contest WHERE ContestID = intContestID;
  INSERT INTO tblSelect_Team_OverAll_Score_By_Test_By_Contest
    SELECT * FROM tmpSelect_Team_OverAll_Score_By_Test_By_Contest;
  DELETE FROM tblSelect_Team_Objective_Score_By_Contest WHERE ContestID = intContestID;
  INSERT INTO tblSelect_Team_Objective_Score_By_Contest SELECT * FROM tmpSelect_Team_Objective_Score_By_Contest;
  DELETE FROM tblSelect_Student_OverAll_Score_By_Contest WHERE ContestID = intContestID;
  INSERT INTO tblSelect_Student_OverAll_Score_By_Contest SELECT * FROM tmpSelect_Student_OverAll_Score_By_Contest;
  DELETE FROM tblSelect_Student_OverAll_Score_By_Test_By_Contest WHERE ContestID = intContestID;
  INSERT INTO tblSelect_Student_OverAll_Score_By_Test_By_Contest
    SELECT * FROM tmpSelect_Student_OverAll_Score_By_Test_By_Contest;
  DELETE FROM tblSelect_Team_Individual_Rankings WHERE ContestID = intContestID;
  INSERT INTO tblSelect_Team_Individual_Rankings SELECT * FROM tmpSelect_Team_Individual_Rankings;
  REPLACE INTO tblSelect_Report_Date (ContestID, ReportDate) VALUES (intContestID, NOW(3));
  COMMIT;
END //
DELIMITER ;

-- The holding tables exist from the start (empty), so that reading them before the first build finds no rows
-- rather than no table. stp_Build_Score_Reports is loaded before this file.
CALL stp_Create_Report_Tables(0);
DELETE FROM tblSelect_Report_Date WHERE ContestID = 0;
