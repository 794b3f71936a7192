-- Team check-in for the speeches (frmPreCompetition, also by division): one row per active team of the contest and
-- speech room its active students speak in (null: a team whose students have none yet). SchoolName is the team's
-- name.
DROP PROCEDURE IF EXISTS stp_Select_Team_Checkin_Speech;
DELIMITER //
CREATE PROCEDURE stp_Select_Team_Checkin_Speech(IN intContestID INT)
BEGIN
  SELECT DISTINCT d.Name AS DivisionName, t.Providence AS TeamProvidence, t.Name AS SchoolName, t.TeamNumber,
         r.Name AS RoomName, s.SpeechRoomID
  FROM tblTeam t
  LEFT JOIN tblStudent s ON s.TeamID = t.TeamID AND s.Active = 1
  LEFT JOIN tblDivision d ON d.DivisionID = t.DivisionID
  LEFT JOIN tblRoom r ON r.RoomID = s.SpeechRoomID
  WHERE t.ContestID = intContestID AND t.Active = 1
  ORDER BY t.TeamNumber, RoomName;
END //
DELIMITER ;
