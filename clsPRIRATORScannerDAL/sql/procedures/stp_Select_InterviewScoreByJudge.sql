-- One student's interview scores on a test, one row per judge with answers (stp_Select_InterviewScoreByJudge_Result). A
-- judge's score is the sum of the judge's numeric marks x PointsPerQuestion x Multiplier of the test.
DROP PROCEDURE IF EXISTS stp_Select_InterviewScoreByJudge;
DELIMITER //
CREATE PROCEDURE stp_Select_InterviewScoreByJudge(IN intTestID INT, IN intStudentID INT)
BEGIN
  SELECT a.JudgeNumber AS judgenumber,
    CAST(SUM(IF(a.Answer REGEXP '^ *-?[0-9]+([.][0-9]+)? *$', CAST(a.Answer AS DECIMAL(18,4)), 0))
         * t.PointsPerQuestion * t.Multiplier AS DECIMAL(18,4)) AS Score,
    CONCAT_WS(' ', s.FirstName, s.LastName) AS StudentName, t.Name AS TestName, a.StudentID, a.TestID AS testid
  FROM tblAnswerInterview a
  JOIN tblTest t ON t.TestID = a.TestID
  JOIN tblStudent s ON s.StudentID = a.StudentID
  WHERE a.TestID = intTestID AND a.StudentID = intStudentID AND a.Active = 1
  GROUP BY a.JudgeNumber
  ORDER BY a.JudgeNumber;
END //
DELIMITER ;
