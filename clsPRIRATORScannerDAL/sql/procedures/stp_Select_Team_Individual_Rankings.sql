-- Each student's overall row with the team's score and ranks and the thirteen test slots (comprehensive
-- reports).
-- Computed now by stp_Build_Score_Reports; the "holding" copy of these rows is
-- tblSelect_Team_Individual_Rankings (stp_Create_Report_Tables).
DROP PROCEDURE IF EXISTS stp_Select_Team_Individual_Rankings;
DELIMITER //
CREATE PROCEDURE stp_Select_Team_Individual_Rankings(IN intContestID INT)
BEGIN
  CALL stp_Build_Score_Reports(intContestID);
  SELECT * FROM tmpSelect_Team_Individual_Rankings
  ORDER BY TeamNumber, DenseRank IS NULL, DenseRank, StudentNumber;
END //
DELIMITER ;
