-- The tblAnswerInterview rows (active or not) of the tests of a contest, read as tblAnswerInterview entities.
DROP PROCEDURE IF EXISTS stp_Select_tblAnswersInterview;
DELIMITER //
CREATE PROCEDURE stp_Select_tblAnswersInterview(IN intContestID INT)
BEGIN
  SELECT a.*
  FROM tblAnswerInterview a
  JOIN tblTest t ON t.TestID = a.TestID
  WHERE t.ContestID = intContestID
  ORDER BY a.TestID, a.StudentID, a.JudgeNumber, a.QuestionNumber;
END //
DELIMITER ;
