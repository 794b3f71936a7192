-- Essay scores of one test by judge (stp_Select_EssayScores_Result): the rows of stp_Select_EssayAnswers (active
-- students of the contest x judges 1..NumberOfJudgesEssay and any other judge with answers) with the judge's score (sum
-- of the numeric marks x PointsPerQuestion x Multiplier, 0 without answers), the essay room (the testing room when the
-- contest uses it for the essay) and the student's class (HSV).
DROP PROCEDURE IF EXISTS stp_Select_EssayScores;
DELIMITER //
CREATE PROCEDURE stp_Select_EssayScores(IN intTestID INT, IN intContestID INT)
BEGIN
  DROP TEMPORARY TABLE IF EXISTS tmp_Select_EssayScores;
  CREATE TEMPORARY TABLE tmp_Select_EssayScores (JudgeNumber INT NOT NULL, HasAnswers TINYINT(1) NOT NULL,
    NumberOfCompletedTest INT)
  SELECT t.TestNumber, t.Name AS TestName, CONCAT_WS(' ', s.FirstName, s.LastName) AS StudentName, j.JudgeNumber,
    s.StudentNumber, COUNT(a.AnswerID) > 0 AS HasAnswers,
    (SELECT COUNT(DISTINCT v.JudgeNumber) FROM tblAnswerEssay v
     WHERE v.StudentID = s.StudentID AND v.TestID = t.TestID AND v.Active = 1 AND v.Divergent = 0)
      AS NumberOfCompletedTest,
    s.StudentID, s.TeamID, t.TestID,
    CAST(SUM(IF(a.Answer REGEXP '^ *-?[0-9]+([.][0-9]+)? *$', CAST(a.Answer AS DECIMAL(18,4)), 0))
         * t.PointsPerQuestion * t.Multiplier AS DECIMAL(18,4)) AS Score,
    IF(c.UseTestRoomForEssay, tr.Name, r.Name) AS RoomName, cl.Name AS HSV
  FROM tblStudent s
  JOIN tblTeam tm ON tm.TeamID = s.TeamID AND tm.Active = 1 AND tm.ContestID = intContestID
  JOIN tblContest c ON c.ContestID = tm.ContestID
  JOIN tblTest t ON t.TestID = intTestID
  JOIN (SELECT NULL AS StudentID, n.seq AS JudgeNumber FROM tblContest c JOIN seq_1_to_255 n
        WHERE c.ContestID = intContestID AND n.seq <= GREATEST(c.NumberOfJudgesEssay, 1)
        UNION SELECT StudentID, JudgeNumber FROM tblAnswerEssay
        WHERE TestID = intTestID AND Active = 1 AND JudgeNumber NOT BETWEEN 1 AND
              (SELECT GREATEST(c.NumberOfJudgesEssay, 1) FROM tblContest c WHERE c.ContestID = intContestID)) j
    ON j.StudentID IS NULL OR j.StudentID = s.StudentID
  LEFT JOIN tblAnswerEssay a ON a.StudentID = s.StudentID AND a.TestID = t.TestID
    AND a.JudgeNumber = j.JudgeNumber AND a.Active = 1
  LEFT JOIN tblRoom r ON r.RoomID = s.EssayRoomID
  LEFT JOIN tblRoom tr ON tr.RoomID = s.TestingRoomID
  LEFT JOIN tblClass cl ON cl.ClassID = s.ClassID
  WHERE s.Active = 1
  GROUP BY s.StudentID, t.TestID, j.JudgeNumber;

  SELECT * FROM tmp_Select_EssayScores ORDER BY StudentNumber, StudentID, JudgeNumber;
  DROP TEMPORARY TABLE tmp_Select_EssayScores;
END //
DELIMITER ;
