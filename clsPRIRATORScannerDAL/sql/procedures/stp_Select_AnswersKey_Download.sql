-- The contest's answer keys for the sync service: one row per active key row of the contest's tests.
DROP PROCEDURE IF EXISTS stp_Select_AnswersKey_Download;
DELIMITER //
CREATE PROCEDURE stp_Select_AnswersKey_Download(IN intContestID INT)
BEGIN
  SELECT k.AnswerKeyID, k.TestID, k.QuestionNumber, k.Answer
  FROM tblAnswerKey k
  JOIN tblTest t ON t.TestID = k.TestID
  WHERE t.ContestID = intContestID AND k.Active = 1
  ORDER BY k.TestID, k.QuestionNumber;
END //
DELIMITER ;
