-- Cheating policy report (frmPreCompetition): one row per active student of the contest's active teams, with the
-- contest, its (first active) location and the team's head coach (or else its first active coach); the report
-- groups by TeamID.
DROP PROCEDURE IF EXISTS stp_CheatingReport;
DELIMITER //
CREATE PROCEDURE stp_CheatingReport(IN intContestID INT)
BEGIN
  SELECT c.Name AS ContestName,
         (SELECT l.Name FROM tblLocation l WHERE l.ContestID = c.ContestID AND l.Active = 1
          ORDER BY l.LocationID LIMIT 1) AS LocationName,
         c.StartDate,
         (SELECT co.Name FROM tblCoach co WHERE co.TeamID = t.TeamID AND co.Active = 1
          ORDER BY co.HeadCoach DESC, co.CoachID LIMIT 1) AS CoachName,
         t.Name AS TeamName, s.StudentNumber, CONCAT_WS(' ', s.FirstName, s.LastName) AS StudentName,
         t.TeamNumber, c.OrganizationName, c.Theme, t.TeamID
  FROM tblContest c
  JOIN tblTeam t ON t.ContestID = c.ContestID AND t.Active = 1
  JOIN tblStudent s ON s.TeamID = t.TeamID AND s.Active = 1
  WHERE c.ContestID = intContestID
  ORDER BY t.TeamNumber, s.StudentNumber;
END //
DELIMITER ;
