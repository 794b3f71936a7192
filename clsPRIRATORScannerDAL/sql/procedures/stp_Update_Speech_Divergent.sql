-- Marks a judge's speech answers of a student divergent (the divergence check's verdict): the student's speech score
-- then averages the other judges only. The call names no test, so this applies to each speech test the judge scored for
-- the student.
DROP PROCEDURE IF EXISTS stp_Update_Speech_Divergent;
DELIMITER //
CREATE PROCEDURE stp_Update_Speech_Divergent(IN intStudentID INT, IN intJudgeNumber INT,
  IN strModifiedBy VARCHAR(255))
BEGIN
  UPDATE tblAnswerSpeech SET Divergent = 1, ModifiedBy = strModifiedBy, ModifiedDate = NOW(3)
  WHERE StudentID = intStudentID AND JudgeNumber = intJudgeNumber AND Active = 1;
END //
DELIMITER ;
