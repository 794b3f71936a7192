-- Stores one speech answer sheet of a judge: strAnswerKey holds the judge's marks in question order separated by
-- commas; mark n becomes the tblAnswerSpeech row of the student, test, judge and question n, updated (and made active
-- again) when it exists, inserted otherwise. An empty string stores nothing. A stored sheet is not divergent.
DROP PROCEDURE IF EXISTS stp_Upsert_AnswersSpeech;
DELIMITER //
CREATE PROCEDURE stp_Upsert_AnswersSpeech(IN intStudentID INT, IN intTestID INT, IN intJudgeNumber INT,
  IN strModifiedBy VARCHAR(255), IN strAnswerKey TEXT)
BEGIN
  DECLARE n INT DEFAULT IF(COALESCE(strAnswerKey, '') = '', 0,
                          LENGTH(strAnswerKey) - LENGTH(REPLACE(strAnswerKey, ',', '')) + 1);

  UPDATE tblAnswerSpeech a
  JOIN (SELECT seq AS QuestionNumber, TRIM(SUBSTRING_INDEX(SUBSTRING_INDEX(strAnswerKey, ',', seq), ',', -1)) AS Answer
        FROM seq_1_to_10000 WHERE seq <= n) x ON x.QuestionNumber = a.QuestionNumber
  SET a.Answer = x.Answer, a.Active = 1, a.Divergent = 0, a.ModifiedBy = strModifiedBy, a.ModifiedDate = NOW(3)
  WHERE a.StudentID = intStudentID AND a.TestID = intTestID AND a.JudgeNumber = intJudgeNumber;

  INSERT INTO tblAnswerSpeech (TestID, StudentID, QuestionNumber, Answer, Active, CreatedDate, ModifiedBy,
    ModifiedDate, JudgeNumber, Divergent)
  SELECT intTestID, intStudentID, x.QuestionNumber, x.Answer, 1, NOW(3), strModifiedBy, NOW(3), intJudgeNumber, 0
  FROM (SELECT seq AS QuestionNumber, TRIM(SUBSTRING_INDEX(SUBSTRING_INDEX(strAnswerKey, ',', seq), ',', -1)) AS Answer
        FROM seq_1_to_10000 WHERE seq <= n) x
  WHERE NOT EXISTS (SELECT 1 FROM tblAnswerSpeech a WHERE a.StudentID = intStudentID AND a.TestID = intTestID
                    AND a.JudgeNumber = intJudgeNumber AND a.QuestionNumber = x.QuestionNumber);
END //
DELIMITER ;
