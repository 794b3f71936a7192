-- Student check-in for the speeches (frmPreCompetition): one row per active student of the contest's active teams
-- with the team's division and state/province and the student's speech room (none yet: null).
DROP PROCEDURE IF EXISTS stp_Select_Student_CheckIn_Speech;
DELIMITER //
CREATE PROCEDURE stp_Select_Student_CheckIn_Speech(IN intContestID INT)
BEGIN
  SELECT d.Name AS DivisionName, t.Providence AS TeamProvidence, t.Name AS TeamName, t.TeamNumber,
         r.Name AS RoomName, CONCAT_WS(' ', s.FirstName, s.LastName) AS StudentName, s.StudentNumber,
         s.SpeechRoomID
  FROM tblTeam t
  JOIN tblStudent s ON s.TeamID = t.TeamID AND s.Active = 1
  LEFT JOIN tblDivision d ON d.DivisionID = t.DivisionID
  LEFT JOIN tblRoom r ON r.RoomID = s.SpeechRoomID
  WHERE t.ContestID = intContestID AND t.Active = 1
  ORDER BY r.RoomNumber IS NULL, r.RoomNumber, t.TeamNumber, s.StudentNumber;
END //
DELIMITER ;
