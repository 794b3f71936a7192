-- Every test score of the active students of active teams of a contest, one row per student (stp_AllTestScores_Result):
-- Score<n> is the score of row n of stp_TestSelector (n up to 18), Score19..Score21 those of its last three rows. A
-- score is the student's latest active tblStudentTestOverride score for the test when there is one (a score edited in
-- the program), else: objective = answers matching the active answer key x PointsPerQuestion x Multiplier; essay,
-- interview, speech = the average over the judges not marked divergent of the sum of the judge's numeric marks x
-- PointsPerQuestion x Multiplier; null without answers.
DROP PROCEDURE IF EXISTS stp_AllTestScores;
DELIMITER //
CREATE PROCEDURE stp_AllTestScores(IN intContestID INT)
BEGIN
  DECLARE n INT;
  DROP TEMPORARY TABLE IF EXISTS tmp_AllTestScores_Tests, tmp_AllTestScores_Scores;

  CREATE TEMPORARY TABLE tmp_AllTestScores_Tests
  SELECT t.TestID,
    ROW_NUMBER() OVER (ORDER BY COALESCE(tt.Name = 'Objective', 0) DESC, t.TestNumber, t.TestID) AS Position
  FROM tblTest t
  LEFT JOIN tblTestType tt ON tt.TestTypeID = t.TestTypeID
  WHERE t.ContestID = intContestID AND t.Active = 1;
  SELECT COUNT(*) INTO n FROM tmp_AllTestScores_Tests;

  CREATE TEMPORARY TABLE tmp_AllTestScores_Scores
  SELECT a.StudentID, a.TestID,
    SUM(IF(k.Answer <> '' AND a.Answer = k.Answer, 1, 0)) * t.PointsPerQuestion * t.Multiplier AS Score
  FROM tblAnswer a
  JOIN tblTest t ON t.TestID = a.TestID AND t.ContestID = intContestID
  LEFT JOIN tblAnswerKey k ON k.TestID = a.TestID AND k.QuestionNumber = a.QuestionNumber AND k.Active = 1
  WHERE a.Active = 1
  GROUP BY a.StudentID, a.TestID
  UNION ALL
  SELECT j.StudentID, j.TestID, AVG(j.Score)
  FROM (SELECT a.StudentID, a.TestID, a.JudgeNumber,
          SUM(IF(a.Answer REGEXP '^ *-?[0-9]+([.][0-9]+)? *$', CAST(a.Answer AS DECIMAL(18,4)), 0))
          * t.PointsPerQuestion * t.Multiplier AS Score
        FROM (SELECT StudentID, TestID, JudgeNumber, Answer FROM tblAnswerEssay WHERE Active = 1 AND Divergent = 0
              UNION ALL
              SELECT StudentID, TestID, JudgeNumber, Answer FROM tblAnswerInterview WHERE Active = 1 AND Divergent = 0
              UNION ALL
              SELECT StudentID, TestID, JudgeNumber, Answer FROM tblAnswerSpeech WHERE Active = 1 AND Divergent = 0) a
        JOIN tblTest t ON t.TestID = a.TestID AND t.ContestID = intContestID
        GROUP BY a.StudentID, a.TestID, a.JudgeNumber) j
  GROUP BY j.StudentID, j.TestID;

  SELECT x.StudentID AS Studentid, x.StudentNumber AS Studentnumber, x.StudentName AS Studentname,
    MAX(IF(x.Position = 1, x.Score, NULL)) AS Score1, MAX(IF(x.Position = 2, x.Score, NULL)) AS Score2,
    MAX(IF(x.Position = 3, x.Score, NULL)) AS Score3, MAX(IF(x.Position = 4, x.Score, NULL)) AS Score4,
    MAX(IF(x.Position = 5, x.Score, NULL)) AS Score5, MAX(IF(x.Position = 6, x.Score, NULL)) AS Score6,
    MAX(IF(x.Position = 7, x.Score, NULL)) AS Score7, MAX(IF(x.Position = 8, x.Score, NULL)) AS Score8,
    MAX(IF(x.Position = 9, x.Score, NULL)) AS Score9, MAX(IF(x.Position = 10, x.Score, NULL)) AS Score10,
    MAX(IF(x.Position = 11, x.Score, NULL)) AS Score11, MAX(IF(x.Position = 12, x.Score, NULL)) AS Score12,
    MAX(IF(x.Position = 13, x.Score, NULL)) AS Score13, MAX(IF(x.Position = 14, x.Score, NULL)) AS Score14,
    MAX(IF(x.Position = 15, x.Score, NULL)) AS Score15, MAX(IF(x.Position = 16, x.Score, NULL)) AS Score16,
    MAX(IF(x.Position = 17, x.Score, NULL)) AS Score17, MAX(IF(x.Position = 18, x.Score, NULL)) AS Score18,
    MAX(IF(x.Position = n - 2, x.Score, NULL)) AS Score19, MAX(IF(x.Position = n - 1, x.Score, NULL)) AS Score20,
    MAX(IF(x.Position = n, x.Score, NULL)) AS Score21
  FROM (SELECT s.StudentID, s.StudentNumber, CONCAT_WS(' ', s.FirstName, s.LastName) AS StudentName, p.Position,
          CAST(COALESCE((SELECT o.Score FROM tblStudentTestOverride o
                         WHERE o.StudentID = s.StudentID AND o.TestID = p.TestID AND o.Active = 1
                         ORDER BY o.StudentTestOverrideID DESC LIMIT 1), sc.Score) AS DECIMAL(18,4)) AS Score
        FROM tblStudent s
        JOIN tblTeam tm ON tm.TeamID = s.TeamID AND tm.Active = 1 AND tm.ContestID = intContestID
        JOIN tmp_AllTestScores_Tests p
        LEFT JOIN tmp_AllTestScores_Scores sc ON sc.StudentID = s.StudentID AND sc.TestID = p.TestID
        WHERE s.Active = 1) x
  GROUP BY x.StudentID
  ORDER BY x.StudentNumber, x.StudentID;

  DROP TEMPORARY TABLE tmp_AllTestScores_Tests, tmp_AllTestScores_Scores;
END //
DELIMITER ;
