-- Speech roster and speech timing log (frmPreCompetition): one row per active student of the contest's active
-- teams, by speech room and time. StudentID is the student number; SpeechTime is the time as text
-- ("3/1/2025 1:00 PM"), empty when the student has none.
DROP PROCEDURE IF EXISTS stp_Select_Speech_Roster;
DELIMITER //
CREATE PROCEDURE stp_Select_Speech_Roster(IN intContestID INT)
BEGIN
  SELECT c.Name, c.City, c.State, c.StartDate, c.EndDate, s.StudentNumber AS StudentID,
         CONCAT_WS(' ', s.FirstName, s.LastName) AS StudentName,
         DATE_FORMAT(s.SpeechTime, '%c/%e/%Y %l:%i %p') AS SpeechTime, r.Name AS SpeechRoom,
         c.OrganizationName, c.Theme
  FROM tblContest c
  JOIN tblTeam t ON t.ContestID = c.ContestID AND t.Active = 1
  JOIN tblStudent s ON s.TeamID = t.TeamID AND s.Active = 1
  LEFT JOIN tblRoom r ON r.RoomID = s.SpeechRoomID
  WHERE c.ContestID = intContestID
  ORDER BY r.RoomNumber IS NULL, r.RoomNumber, s.SpeechTime, s.StudentNumber;
END //
DELIMITER ;
