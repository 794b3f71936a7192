-- Student badges (frmPreCompetition, seven colours): one row per active student of the contest's active teams;
-- HSV is the student's class, BadgeColor the colour of the student's testing room.
DROP PROCEDURE IF EXISTS stp_Select_Student_Badge;
DELIMITER //
CREATE PROCEDURE stp_Select_Student_Badge(IN intContestID INT)
BEGIN
  SELECT c.Name, c.Theme, s.StudentNumber, CONCAT_WS(' ', s.FirstName, s.LastName) AS StudentName,
         t.Name AS TeamName, t.TeamNumber, cl.Name AS HSV, r.BadgeColor
  FROM tblContest c
  JOIN tblTeam t ON t.ContestID = c.ContestID AND t.Active = 1
  JOIN tblStudent s ON s.TeamID = t.TeamID AND s.Active = 1
  LEFT JOIN tblClass cl ON cl.ClassID = s.ClassID
  LEFT JOIN tblRoom r ON r.RoomID = s.TestingRoomID
  WHERE c.ContestID = intContestID
  ORDER BY t.TeamNumber, s.StudentNumber;
END //
DELIMITER ;
