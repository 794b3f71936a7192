-- Deletes one student's answer sheet of a test, as stp_Clear_Answers_By_Student_Test (arguments in another order);
-- objective sheets carry no judge, the program passes 0 for them.
DROP PROCEDURE IF EXISTS stp_Delete_Test_Answers;
DELIMITER //
CREATE PROCEDURE stp_Delete_Test_Answers(IN intTestID INT, IN intStudentID INT, IN intJudgeNumber INT)
BEGIN
  CALL stp_Clear_Answers_By_Student_Test(intStudentID, intTestID, intJudgeNumber);
END //
DELIMITER ;
