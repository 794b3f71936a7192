-- Essay scores (stp_EssayScore_Result): one row per active student of an active team and active essay test of the
-- student's contest; 0 for the test, student or contest means all. AvgScore is the student's latest active
-- tblStudentTestOverride score for the test when there is one (a score edited in the program), else the average over
-- the judges not marked divergent of the judge's score (sum of the numeric marks x PointsPerQuestion x Multiplier),
-- null without such judges.
DROP PROCEDURE IF EXISTS stp_EssayScore;
DELIMITER //
CREATE PROCEDURE stp_EssayScore(IN intTestID INT, IN intStudentID INT, IN intContestID INT)
BEGIN
  SELECT s.StudentNumber, CONCAT_WS(' ', s.FirstName, s.LastName) AS StudentName,
    COALESCE((SELECT o.Score FROM tblStudentTestOverride o
              WHERE o.StudentID = s.StudentID AND o.TestID = t.TestID AND o.Active = 1
              ORDER BY o.StudentTestOverrideID DESC LIMIT 1),
             CAST(x.AvgScore AS DECIMAL(18,4))) AS AvgScore,
    s.StudentID, t.TestID, t.Name AS TestName
  FROM tblStudent s
  JOIN tblTeam tm ON tm.TeamID = s.TeamID AND tm.Active = 1
  JOIN tblTest t ON t.ContestID = tm.ContestID AND t.Active = 1
  JOIN tblTestType tt ON tt.TestTypeID = t.TestTypeID AND tt.Name IN ('Essay', 'Essay New')
  LEFT JOIN (SELECT j.StudentID, j.TestID, AVG(j.Score) AS AvgScore
             FROM (SELECT a.StudentID, a.TestID, a.JudgeNumber,
                     SUM(IF(a.Answer REGEXP '^ *-?[0-9]+([.][0-9]+)? *$', CAST(a.Answer AS DECIMAL(18,4)), 0))
                     * jt.PointsPerQuestion * jt.Multiplier AS Score
                   FROM tblAnswerEssay a
                   JOIN tblTest jt ON jt.TestID = a.TestID
                   WHERE a.Active = 1 AND a.Divergent = 0
                     AND (intTestID = 0 OR a.TestID = intTestID) AND (intStudentID = 0 OR a.StudentID = intStudentID)
                   GROUP BY a.StudentID, a.TestID, a.JudgeNumber) j
             GROUP BY j.StudentID, j.TestID) x ON x.StudentID = s.StudentID AND x.TestID = t.TestID
  WHERE s.Active = 1 AND (intTestID = 0 OR t.TestID = intTestID) AND (intStudentID = 0 OR s.StudentID = intStudentID)
    AND (intContestID = 0 OR tm.ContestID = intContestID)
  ORDER BY s.StudentNumber, s.StudentID, t.TestNumber;
END //
DELIMITER ;
