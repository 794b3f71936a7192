-- Essay answer sheets of one test (stp_Select_EssayAnswers_Result): one row per active student of an active team of the
-- contest and judge, for judges 1..the contest's NumberOfJudgesEssay (at least 1) and any other judge number that has
-- answers. HasAnswers: the judge has active answers; Divergent: that judge's sheet is marked divergent;
-- NumberOfCompletedTest: the student's valid scores on the test (judges with answers not marked divergent); answers
-- pivoted by question number into Question1..Question11.
DROP PROCEDURE IF EXISTS stp_Select_EssayAnswers;
DELIMITER //
CREATE PROCEDURE stp_Select_EssayAnswers(IN intTestID INT, IN intContestID INT)
BEGIN
  DROP TEMPORARY TABLE IF EXISTS tmp_Select_EssayAnswers;
  CREATE TEMPORARY TABLE tmp_Select_EssayAnswers (JudgeNumber INT NOT NULL, Divergent TINYINT(1) NOT NULL,
    HasAnswers TINYINT(1) NOT NULL, NumberOfCompletedTest INT)
  SELECT s.StudentID, t.TestID, s.TeamID, s.StudentNumber, CONCAT_WS(' ', s.FirstName, s.LastName) AS StudentName,
    j.JudgeNumber, COALESCE(MAX(a.Divergent), 0) AS Divergent, COUNT(a.AnswerID) > 0 AS HasAnswers,
    (SELECT COUNT(DISTINCT v.JudgeNumber) FROM tblAnswerEssay v
     WHERE v.StudentID = s.StudentID AND v.TestID = t.TestID AND v.Active = 1 AND v.Divergent = 0)
      AS NumberOfCompletedTest,
    MAX(IF(a.QuestionNumber = 1, a.Answer, NULL)) Question1, MAX(IF(a.QuestionNumber = 2, a.Answer, NULL)) Question2,
    MAX(IF(a.QuestionNumber = 3, a.Answer, NULL)) Question3, MAX(IF(a.QuestionNumber = 4, a.Answer, NULL)) Question4,
    MAX(IF(a.QuestionNumber = 5, a.Answer, NULL)) Question5, MAX(IF(a.QuestionNumber = 6, a.Answer, NULL)) Question6,
    MAX(IF(a.QuestionNumber = 7, a.Answer, NULL)) Question7, MAX(IF(a.QuestionNumber = 8, a.Answer, NULL)) Question8,
    MAX(IF(a.QuestionNumber = 9, a.Answer, NULL)) Question9, MAX(IF(a.QuestionNumber = 10, a.Answer, NULL)) Question10,
    MAX(IF(a.QuestionNumber = 11, a.Answer, NULL)) Question11
  FROM tblStudent s
  JOIN tblTeam tm ON tm.TeamID = s.TeamID AND tm.Active = 1 AND tm.ContestID = intContestID
  JOIN tblTest t ON t.TestID = intTestID
  JOIN (SELECT NULL AS StudentID, n.seq AS JudgeNumber FROM tblContest c JOIN seq_1_to_255 n
        WHERE c.ContestID = intContestID AND n.seq <= GREATEST(c.NumberOfJudgesEssay, 1)
        UNION SELECT StudentID, JudgeNumber FROM tblAnswerEssay
        WHERE TestID = intTestID AND Active = 1 AND JudgeNumber NOT BETWEEN 1 AND
              (SELECT GREATEST(c.NumberOfJudgesEssay, 1) FROM tblContest c WHERE c.ContestID = intContestID)) j
    ON j.StudentID IS NULL OR j.StudentID = s.StudentID
  LEFT JOIN tblAnswerEssay a ON a.StudentID = s.StudentID AND a.TestID = t.TestID
    AND a.JudgeNumber = j.JudgeNumber AND a.Active = 1
  WHERE s.Active = 1
  GROUP BY s.StudentID, t.TestID, j.JudgeNumber;

  SELECT * FROM tmp_Select_EssayAnswers ORDER BY StudentNumber, StudentID, JudgeNumber;
  DROP TEMPORARY TABLE tmp_Select_EssayAnswers;
END //
DELIMITER ;
