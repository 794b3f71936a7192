-- Deletes one student's answer sheet of a test: the objective answers (with their answer overrides) when it is an
-- objective test, the answers of judge intJudgeNumber when it is an essay, interview or speech test.
DROP PROCEDURE IF EXISTS stp_Clear_Answers_By_Student_Test;
DELIMITER //
CREATE PROCEDURE stp_Clear_Answers_By_Student_Test(IN intStudentID INT, IN intTestID INT, IN intJudgeNumber INT)
BEGIN
  DELETE o FROM tblAnswerOverride o JOIN tblAnswer a ON a.AnswerID = o.AnswerID
  WHERE a.StudentID = intStudentID AND a.TestID = intTestID;
  DELETE FROM tblAnswer WHERE StudentID = intStudentID AND TestID = intTestID;
  DELETE FROM tblAnswerEssay WHERE StudentID = intStudentID AND TestID = intTestID AND JudgeNumber = intJudgeNumber;
  DELETE FROM tblAnswerInterview WHERE StudentID = intStudentID AND TestID = intTestID AND JudgeNumber = intJudgeNumber;
  DELETE FROM tblAnswerSpeech WHERE StudentID = intStudentID AND TestID = intTestID AND JudgeNumber = intJudgeNumber;
END //
DELIMITER ;
