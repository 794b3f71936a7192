-- Student scores by test: one row per active student and active test, the dense ranks taken within the test.
-- Computed now by stp_Build_Score_Reports; the "holding" copy of these rows is
-- tblSelect_Student_OverAll_Score_By_Test_By_Contest (stp_Create_Report_Tables).
DROP PROCEDURE IF EXISTS stp_Select_Student_OverAll_Score_By_Test_By_Contest;
DELIMITER //
CREATE PROCEDURE stp_Select_Student_OverAll_Score_By_Test_By_Contest(IN intContestID INT)
BEGIN
  CALL stp_Build_Score_Reports(intContestID);
  SELECT * FROM tmpSelect_Student_OverAll_Score_By_Test_By_Contest
  ORDER BY TestID, DenseRank IS NULL, DenseRank, StudentNumber;
END //
DELIMITER ;
