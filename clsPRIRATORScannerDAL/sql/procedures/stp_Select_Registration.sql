-- Registration reports (frmPreCompetition "Registration", "Registration/Cheating"): one row per active student of
-- the contest's active teams.
DROP PROCEDURE IF EXISTS stp_Select_Registration;
DELIMITER //
CREATE PROCEDURE stp_Select_Registration(IN intContestID INT)
BEGIN
  SELECT c.Name AS ContestName, c.City AS ContestCity, c.State AS ContestState, c.StartDate AS ContestDate,
         t.Name AS TeamName, CONCAT_WS(' ', s.FirstName, s.LastName) AS StudentName, s.StudentNumber,
         c.OrganizationName, c.Theme, t.Region, t.TeamNumber, t.TeamID
  FROM tblContest c
  JOIN tblTeam t ON t.ContestID = c.ContestID AND t.Active = 1
  JOIN tblStudent s ON s.TeamID = t.TeamID AND s.Active = 1
  WHERE c.ContestID = intContestID
  ORDER BY t.TeamNumber, s.StudentNumber;
END //
DELIMITER ;
