-- Objective scores (stp_ObjectiveScore_Result): one row per active student of an active team and active objective test
-- of the student's contest; 0 for the test or the student means all. Score is the student's latest active
-- tblStudentTestOverride score for the test when there is one (a score edited in the program), else the answers
-- matching the test's active answer key x PointsPerQuestion x Multiplier, null without answers.
DROP PROCEDURE IF EXISTS stp_ObjectiveScore;
DELIMITER //
CREATE PROCEDURE stp_ObjectiveScore(IN intTestID INT, IN intStudentID INT)
BEGIN
  SELECT s.StudentID, CONCAT_WS(' ', s.FirstName, s.LastName) AS StudentName, s.CanMedal, s.CountScore,
    tm.CanBumpMedalWinner, s.ClassID, s.StudentNumber, d.Name AS Division, g.Name AS Category,
    COALESCE((SELECT o.Score FROM tblStudentTestOverride o
              WHERE o.StudentID = s.StudentID AND o.TestID = t.TestID AND o.Active = 1
              ORDER BY o.StudentTestOverrideID DESC LIMIT 1),
             CAST(x.Correct * t.PointsPerQuestion * t.Multiplier AS DECIMAL(18,4))) AS Score,
    t.TestID, t.Name AS TestName
  FROM tblStudent s
  JOIN tblTeam tm ON tm.TeamID = s.TeamID AND tm.Active = 1
  JOIN tblTest t ON t.ContestID = tm.ContestID AND t.Active = 1
  JOIN tblTestType tt ON tt.TestTypeID = t.TestTypeID AND tt.Name = 'Objective'
  LEFT JOIN tblDivision d ON d.DivisionID = tm.DivisionID
  LEFT JOIN tblCategory g ON g.CategoryID = tm.CategoryID
  LEFT JOIN (SELECT a.StudentID, a.TestID, SUM(IF(k.Answer <> '' AND a.Answer = k.Answer, 1, 0)) AS Correct
             FROM tblAnswer a
             LEFT JOIN tblAnswerKey k ON k.TestID = a.TestID AND k.QuestionNumber = a.QuestionNumber AND k.Active = 1
             WHERE a.Active = 1 AND (intTestID = 0 OR a.TestID = intTestID)
               AND (intStudentID = 0 OR a.StudentID = intStudentID)
             GROUP BY a.StudentID, a.TestID) x ON x.StudentID = s.StudentID AND x.TestID = t.TestID
  WHERE s.Active = 1 AND (intTestID = 0 OR t.TestID = intTestID) AND (intStudentID = 0 OR s.StudentID = intStudentID)
  ORDER BY s.StudentNumber, s.StudentID, t.TestNumber;
END //
DELIMITER ;
