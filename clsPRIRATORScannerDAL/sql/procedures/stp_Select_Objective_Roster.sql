-- Objective roster (frmPreCompetition): one row per active student of the contest's active teams, by testing room
-- and seat. StudentID is the student number; Room is the testing room's number, RoomName its name.
DROP PROCEDURE IF EXISTS stp_Select_Objective_Roster;
DELIMITER //
CREATE PROCEDURE stp_Select_Objective_Roster(IN intContestID INT)
BEGIN
  SELECT c.Name, c.Theme, c.City, c.State, c.StartDate, c.EndDate, c.OrganizationName,
         s.StudentNumber AS StudentID, CONCAT_WS(' ', s.FirstName, s.LastName) AS StudentName, s.SeatNumber,
         r.RoomNumber AS Room, r.Name AS RoomName
  FROM tblContest c
  JOIN tblTeam t ON t.ContestID = c.ContestID AND t.Active = 1
  JOIN tblStudent s ON s.TeamID = t.TeamID AND s.Active = 1
  LEFT JOIN tblRoom r ON r.RoomID = s.TestingRoomID
  WHERE c.ContestID = intContestID
  ORDER BY r.RoomNumber IS NULL, r.RoomNumber, s.SeatNumber, s.StudentNumber;
END //
DELIMITER ;
