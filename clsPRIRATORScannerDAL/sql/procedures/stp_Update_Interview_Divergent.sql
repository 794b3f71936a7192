-- Marks a judge's interview answers of a student divergent (the divergence check's verdict): the student's interview
-- score then averages the other judges only. The call names no test, so this applies to each interview test the judge
-- scored for the student.
DROP PROCEDURE IF EXISTS stp_Update_Interview_Divergent;
DELIMITER //
CREATE PROCEDURE stp_Update_Interview_Divergent(IN intStudentID INT, IN intJudgeNumber INT,
  IN strModifiedBy VARCHAR(255))
BEGIN
  UPDATE tblAnswerInterview SET Divergent = 1, ModifiedBy = strModifiedBy, ModifiedDate = NOW(3)
  WHERE StudentID = intStudentID AND JudgeNumber = intJudgeNumber AND Active = 1;
END //
DELIMITER ;
