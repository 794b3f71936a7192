-- Stores one scanned or downloaded objective answer sheet: strAnswerKey holds the answers in question order separated
-- by commas ("A,B,,D"); answer n becomes the tblAnswer row of the student, test and question n, updated (and made
-- active again) when it exists, inserted otherwise. An empty string stores nothing.
DROP PROCEDURE IF EXISTS stp_Upsert_AnswersObjective;
DELIMITER //
CREATE PROCEDURE stp_Upsert_AnswersObjective(IN intStudentID INT, IN intTestID INT, IN strModifiedBy VARCHAR(255),
  IN strAnswerKey TEXT)
BEGIN
  DECLARE n INT DEFAULT IF(COALESCE(strAnswerKey, '') = '', 0,
                          LENGTH(strAnswerKey) - LENGTH(REPLACE(strAnswerKey, ',', '')) + 1);

  UPDATE tblAnswer a
  JOIN (SELECT seq AS QuestionNumber, TRIM(SUBSTRING_INDEX(SUBSTRING_INDEX(strAnswerKey, ',', seq), ',', -1)) AS Answer
        FROM seq_1_to_10000 WHERE seq <= n) x ON x.QuestionNumber = a.QuestionNumber
  SET a.Answer = x.Answer, a.Active = 1, a.ModifiedBy = strModifiedBy, a.ModifiedDate = NOW(3)
  WHERE a.StudentID = intStudentID AND a.TestID = intTestID;

  INSERT INTO tblAnswer (TestID, StudentID, QuestionNumber, Answer, Active, CreatedDate, ModifiedBy, ModifiedDate)
  SELECT intTestID, intStudentID, x.QuestionNumber, x.Answer, 1, NOW(3), strModifiedBy, NOW(3)
  FROM (SELECT seq AS QuestionNumber, TRIM(SUBSTRING_INDEX(SUBSTRING_INDEX(strAnswerKey, ',', seq), ',', -1)) AS Answer
        FROM seq_1_to_10000 WHERE seq <= n) x
  WHERE NOT EXISTS (SELECT 1 FROM tblAnswer a WHERE a.StudentID = intStudentID AND a.TestID = intTestID
                                                AND a.QuestionNumber = x.QuestionNumber);
END //
DELIMITER ;
