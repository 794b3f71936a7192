-- When stp_Create_Report_Tables last stored the contest's holding report tables; no row if it never has.
DROP PROCEDURE IF EXISTS stp_Select_Temp_Report_Date;
DELIMITER //
CREATE PROCEDURE stp_Select_Temp_Report_Date(IN intContestID INT)
BEGIN
  SELECT ReportDate FROM tblSelect_Report_Date WHERE ContestID = intContestID;
END //
DELIMITER ;
