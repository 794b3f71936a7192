-- Team overall scores of the contest, one row per active team (frmPostCompetition; the team reports leave
-- out Category "IND").
-- Computed now by stp_Build_Score_Reports; the "holding" copy of these rows is
-- tblSelect_Team_OverAll_Score_By_Contest (stp_Create_Report_Tables).
DROP PROCEDURE IF EXISTS stp_Select_Team_OverAll_Score_By_Contest;
DELIMITER //
CREATE PROCEDURE stp_Select_Team_OverAll_Score_By_Contest(IN intContestID INT)
BEGIN
  CALL stp_Build_Score_Reports(intContestID);
  SELECT * FROM tmpSelect_Team_OverAll_Score_By_Contest
  ORDER BY TeamScore DESC, TeamNumber;
END //
DELIMITER ;
