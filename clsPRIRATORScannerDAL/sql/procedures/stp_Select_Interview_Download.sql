-- The contest's interview answers for the sync service: one row per active answer (question) of each judge on the
-- contest's tests.
DROP PROCEDURE IF EXISTS stp_Select_Interview_Download;
DELIMITER //
CREATE PROCEDURE stp_Select_Interview_Download(IN intContestID INT)
BEGIN
  SELECT a.StudentID, a.TestID, a.JudgeNumber, a.QuestionNumber, a.Answer
  FROM tblAnswerInterview a
  JOIN tblTest t ON t.TestID = a.TestID
  WHERE t.ContestID = intContestID AND a.Active = 1
  ORDER BY a.StudentID, a.TestID, a.JudgeNumber, a.QuestionNumber;
END //
DELIMITER ;
