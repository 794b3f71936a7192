-- The tblAnswerSpeech rows (active or not) of the tests of a contest, read as tblAnswerSpeech entities.
DROP PROCEDURE IF EXISTS stp_Select_tblAnswersSpeech;
DELIMITER //
CREATE PROCEDURE stp_Select_tblAnswersSpeech(IN intContestID INT)
BEGIN
  SELECT a.*
  FROM tblAnswerSpeech a
  JOIN tblTest t ON t.TestID = a.TestID
  WHERE t.ContestID = intContestID
  ORDER BY a.TestID, a.StudentID, a.JudgeNumber, a.QuestionNumber;
END //
DELIMITER ;
