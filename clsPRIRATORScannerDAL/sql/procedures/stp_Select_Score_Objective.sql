-- Objective scores of a contest with the sheet details (stp_Select_Score_Objective_Result): one row per active student
-- of an active team of the contest and active objective test; 0 for the student or the test means all. CorrectAnswers:
-- answers matching the test's active answer key; Score: the student's latest active tblStudentTestOverride score for
-- the test when there is one (a score edited in the program), else CorrectAnswers x PointsPerQuestion x Multiplier,
-- null without answers; HasAnswers: the student has answers for the test.
DROP PROCEDURE IF EXISTS stp_Select_Score_Objective;
DELIMITER //
CREATE PROCEDURE stp_Select_Score_Objective(IN intStudentID INT, IN intTestID INT, IN intContestID INT)
BEGIN
  DROP TEMPORARY TABLE IF EXISTS tmp_Select_Score_Objective;
  CREATE TEMPORARY TABLE tmp_Select_Score_Objective (CorrectAnswers INT, HasAnswers TINYINT(1) NOT NULL)
  SELECT s.StudentID, s.StudentNumber, CONCAT_WS(' ', s.FirstName, s.LastName) AS StudentName,
    COALESCE((SELECT o.Score FROM tblStudentTestOverride o
              WHERE o.StudentID = s.StudentID AND o.TestID = t.TestID AND o.Active = 1
              ORDER BY o.StudentTestOverrideID DESC LIMIT 1),
             CAST(x.Correct * t.PointsPerQuestion * t.Multiplier AS DECIMAL(18,4))) AS Score,
    s.CanMedal, s.CountScore, tm.CanBumpMedalWinner, s.ClassID, d.Name AS Division, g.Name AS Category,
    t.TestID, t.Name AS TestName, s.TeamID, COALESCE(r.RoomNumber, '') AS TestingRoomNumber, s.SeatNumber,
    x.Correct AS CorrectAnswers, x.StudentID IS NOT NULL AS HasAnswers, cl.Name AS HSV, t.TestNumber
  FROM tblStudent s
  JOIN tblTeam tm ON tm.TeamID = s.TeamID AND tm.Active = 1 AND tm.ContestID = intContestID
  JOIN tblTest t ON t.ContestID = tm.ContestID AND t.Active = 1
  JOIN tblTestType tt ON tt.TestTypeID = t.TestTypeID AND tt.Name = 'Objective'
  LEFT JOIN tblDivision d ON d.DivisionID = tm.DivisionID
  LEFT JOIN tblCategory g ON g.CategoryID = tm.CategoryID
  LEFT JOIN tblRoom r ON r.RoomID = s.TestingRoomID
  LEFT JOIN tblClass cl ON cl.ClassID = s.ClassID
  LEFT JOIN (SELECT a.StudentID, a.TestID, SUM(IF(k.Answer <> '' AND a.Answer = k.Answer, 1, 0)) AS Correct
             FROM tblAnswer a
             LEFT JOIN tblAnswerKey k ON k.TestID = a.TestID AND k.QuestionNumber = a.QuestionNumber AND k.Active = 1
             WHERE a.Active = 1 AND (intTestID = 0 OR a.TestID = intTestID)
               AND (intStudentID = 0 OR a.StudentID = intStudentID)
             GROUP BY a.StudentID, a.TestID) x ON x.StudentID = s.StudentID AND x.TestID = t.TestID
  WHERE s.Active = 1 AND (intTestID = 0 OR t.TestID = intTestID) AND (intStudentID = 0 OR s.StudentID = intStudentID);

  SELECT StudentID, StudentNumber, StudentName, Score, CanMedal, CountScore, CanBumpMedalWinner, ClassID, Division,
    Category, TestID, TestName, TeamID, TestingRoomNumber, SeatNumber, CorrectAnswers, HasAnswers, HSV
  FROM tmp_Select_Score_Objective ORDER BY StudentNumber, StudentID, TestNumber;
  DROP TEMPORARY TABLE tmp_Select_Score_Objective;
END //
DELIMITER ;
