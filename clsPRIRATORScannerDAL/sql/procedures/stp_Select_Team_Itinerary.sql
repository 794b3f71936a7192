-- Team testing itineraries (frmPreCompetition): one row per active student of the contest's active teams with the
-- rooms (by name) and times of each test; the essay is in the testing room when the contest says
-- UseTestRoomForEssay and the student has no essay room.
DROP PROCEDURE IF EXISTS stp_Select_Team_Itinerary;
DELIMITER //
CREATE PROCEDURE stp_Select_Team_Itinerary(IN intContestID INT)
BEGIN
  SELECT c.Name, c.Theme, t.Name AS TeamName, t.TeamNumber, s.StudentNumber,
         CONCAT_WS(' ', s.FirstName, s.LastName) AS StudentName, cl.Name AS HSV,
         tr.Name AS TestingRoom, s.SeatNumber,
         COALESCE(er.Name, CASE WHEN c.UseTestRoomForEssay = 1 THEN tr.Name END) AS EssayRoom,
         ir.Name AS InterviewRoom, s.InterviewTime, sr.Name AS SpeechRoom, s.SpeechTime
  FROM tblContest c
  JOIN tblTeam t ON t.ContestID = c.ContestID AND t.Active = 1
  JOIN tblStudent s ON s.TeamID = t.TeamID AND s.Active = 1
  LEFT JOIN tblClass cl ON cl.ClassID = s.ClassID
  LEFT JOIN tblRoom tr ON tr.RoomID = s.TestingRoomID
  LEFT JOIN tblRoom er ON er.RoomID = s.EssayRoomID
  LEFT JOIN tblRoom ir ON ir.RoomID = s.InterviewRoomID
  LEFT JOIN tblRoom sr ON sr.RoomID = s.SpeechRoomID
  WHERE c.ContestID = intContestID
  ORDER BY t.TeamNumber, s.StudentNumber;
END //
DELIMITER ;
