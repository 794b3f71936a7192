-- Interview roster (frmPreCompetition): one row per active student of the contest's active teams, by interview room
-- and time. StudentID is the student number; InterviewTime is the time as text ("3/1/2025 9:00 AM"), empty when
-- the student has none.
DROP PROCEDURE IF EXISTS stp_Select_Interview_Roster;
DELIMITER //
CREATE PROCEDURE stp_Select_Interview_Roster(IN intContestID INT)
BEGIN
  SELECT c.Name, c.City, c.State, c.StartDate, c.EndDate, s.StudentNumber AS StudentID,
         CONCAT_WS(' ', s.FirstName, s.LastName) AS StudentName,
         DATE_FORMAT(s.InterviewTime, '%c/%e/%Y %l:%i %p') AS InterviewTime, r.Name AS InterviewRoom,
         c.OrganizationName, c.Theme
  FROM tblContest c
  JOIN tblTeam t ON t.ContestID = c.ContestID AND t.Active = 1
  JOIN tblStudent s ON s.TeamID = t.TeamID AND s.Active = 1
  LEFT JOIN tblRoom r ON r.RoomID = s.InterviewRoomID
  WHERE c.ContestID = intContestID
  ORDER BY r.RoomNumber IS NULL, r.RoomNumber, s.InterviewTime, s.StudentNumber;
END //
DELIMITER ;
