-- Stores one essay answer sheet of a judge: strAnswerKey holds the judge's marks in question order separated by commas;
-- mark n becomes the tblAnswerEssay row of the student, test, judge and question n, updated (and made active again)
-- when it exists, inserted otherwise. An empty string stores nothing. The sheet's Divergent flag is set to
-- bitDivergent; the program also calls this with five arguments, which the SQL Server stand-in sends with a NULL sixth,
-- and NULL (the T-SQL default) stores 0: a new sheet is not divergent until the divergence check says so.
DROP PROCEDURE IF EXISTS stp_Upsert_AnswersEssay;
DELIMITER //
CREATE PROCEDURE stp_Upsert_AnswersEssay(IN intStudentID INT, IN intTestID INT, IN intJudgeNumber INT,
  IN strModifiedBy VARCHAR(255), IN strAnswerKey TEXT, IN bitDivergent TINYINT(1))
BEGIN
  DECLARE n INT DEFAULT IF(COALESCE(strAnswerKey, '') = '', 0,
                          LENGTH(strAnswerKey) - LENGTH(REPLACE(strAnswerKey, ',', '')) + 1);
  DECLARE divergent TINYINT(1) DEFAULT COALESCE(bitDivergent, 0);

  UPDATE tblAnswerEssay a
  JOIN (SELECT seq AS QuestionNumber, TRIM(SUBSTRING_INDEX(SUBSTRING_INDEX(strAnswerKey, ',', seq), ',', -1)) AS Answer
        FROM seq_1_to_10000 WHERE seq <= n) x ON x.QuestionNumber = a.QuestionNumber
  SET a.Answer = x.Answer, a.Active = 1, a.Divergent = divergent, a.ModifiedBy = strModifiedBy, a.ModifiedDate = NOW(3)
  WHERE a.StudentID = intStudentID AND a.TestID = intTestID AND a.JudgeNumber = intJudgeNumber;

  INSERT INTO tblAnswerEssay (TestID, StudentID, QuestionNumber, Answer, Active, CreatedDate, ModifiedBy,
    ModifiedDate, JudgeNumber, Divergent)
  SELECT intTestID, intStudentID, x.QuestionNumber, x.Answer, 1, NOW(3), strModifiedBy, NOW(3), intJudgeNumber,
    divergent
  FROM (SELECT seq AS QuestionNumber, TRIM(SUBSTRING_INDEX(SUBSTRING_INDEX(strAnswerKey, ',', seq), ',', -1)) AS Answer
        FROM seq_1_to_10000 WHERE seq <= n) x
  WHERE NOT EXISTS (SELECT 1 FROM tblAnswerEssay a WHERE a.StudentID = intStudentID AND a.TestID = intTestID
                    AND a.JudgeNumber = intJudgeNumber AND a.QuestionNumber = x.QuestionNumber);
END //
DELIMITER ;
