-- The tblAnswerEssay rows (active or not) of the tests of a contest, read as tblAnswerEssay entities.
DROP PROCEDURE IF EXISTS stp_Select_tblAnswersEssay;
DELIMITER //
CREATE PROCEDURE stp_Select_tblAnswersEssay(IN intContestID INT)
BEGIN
  SELECT a.*
  FROM tblAnswerEssay a
  JOIN tblTest t ON t.TestID = a.TestID
  WHERE t.ContestID = intContestID
  ORDER BY a.TestID, a.StudentID, a.JudgeNumber, a.QuestionNumber;
END //
DELIMITER ;
