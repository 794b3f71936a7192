-- Student overall scores with dense ranks overall and by division, category, class (HSV), division and class,
-- category and class, and team.
-- Computed now by stp_Build_Score_Reports; the "holding" copy of these rows is
-- tblSelect_Student_OverAll_Score_By_Contest (stp_Create_Report_Tables).
DROP PROCEDURE IF EXISTS stp_Select_Student_OverAll_Score_By_Contest;
DELIMITER //
CREATE PROCEDURE stp_Select_Student_OverAll_Score_By_Contest(IN intContestID INT)
BEGIN
  CALL stp_Build_Score_Reports(intContestID);
  SELECT * FROM tmpSelect_Student_OverAll_Score_By_Contest
  ORDER BY DenseRank IS NULL, DenseRank, StudentNumber;
END //
DELIMITER ;
