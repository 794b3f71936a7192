-- File > Reset Contest: clears a contest of its tests, teams and students with everything hanging on them (answer
-- sheets, answer keys, score overrides, testing-room assignments, coaches, team sign-ins). The contest itself and its
-- setup (rooms, divisions, categories, classes, locations, coordinators) stay.
DROP PROCEDURE IF EXISTS stp_Delete_Contest_Information;
DELIMITER //
CREATE PROCEDURE stp_Delete_Contest_Information(IN intContestID INT)
BEGIN
  CALL stp_Delete_Scores(intContestID);
  DELETE o FROM tblStudentTestOverride o JOIN tblStudent s ON s.StudentID = o.StudentID
    JOIN tblTeam tm ON tm.TeamID = s.TeamID WHERE tm.ContestID = intContestID;
  DELETE k FROM tblAnswerKey k JOIN tblTest t ON t.TestID = k.TestID WHERE t.ContestID = intContestID;
  DELETE FROM tblTest WHERE ContestID = intContestID;
  DELETE x FROM tblStudent_TestRoom_XRef x JOIN tblStudent s ON s.StudentID = x.StudentID
    JOIN tblTeam tm ON tm.TeamID = s.TeamID WHERE tm.ContestID = intContestID;
  DELETE s FROM tblStudent s JOIN tblTeam tm ON tm.TeamID = s.TeamID WHERE tm.ContestID = intContestID;
  DELETE c FROM tblCoach c JOIN tblTeam tm ON tm.TeamID = c.TeamID WHERE tm.ContestID = intContestID;
  DELETE x FROM tblCredential_Team_Xref x JOIN tblTeam tm ON tm.TeamID = x.TeamID WHERE tm.ContestID = intContestID;
  DELETE FROM tblTeam WHERE ContestID = intContestID;
END //
DELIMITER ;
