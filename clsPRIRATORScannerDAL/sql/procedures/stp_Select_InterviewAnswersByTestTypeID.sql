-- Active interview answers of a contest, one row per student, test and judge that has answers, pivoted by question
-- number into Question1..Question11 (stp_Select_InterviewAnswersByTestTypeID_Result).
DROP PROCEDURE IF EXISTS stp_Select_InterviewAnswersByTestTypeID;
DELIMITER //
CREATE PROCEDURE stp_Select_InterviewAnswersByTestTypeID(IN intContestID INT)
BEGIN
  SELECT a.TestID, t.Name AS TestName, a.StudentID, s.StudentNumber,
    CONCAT_WS(' ', s.FirstName, s.LastName) AS StudentName, a.JudgeNumber,
    MAX(IF(a.QuestionNumber = 1, a.Answer, NULL)) Question1, MAX(IF(a.QuestionNumber = 2, a.Answer, NULL)) Question2,
    MAX(IF(a.QuestionNumber = 3, a.Answer, NULL)) Question3, MAX(IF(a.QuestionNumber = 4, a.Answer, NULL)) Question4,
    MAX(IF(a.QuestionNumber = 5, a.Answer, NULL)) Question5, MAX(IF(a.QuestionNumber = 6, a.Answer, NULL)) Question6,
    MAX(IF(a.QuestionNumber = 7, a.Answer, NULL)) Question7, MAX(IF(a.QuestionNumber = 8, a.Answer, NULL)) Question8,
    MAX(IF(a.QuestionNumber = 9, a.Answer, NULL)) Question9, MAX(IF(a.QuestionNumber = 10, a.Answer, NULL)) Question10,
    MAX(IF(a.QuestionNumber = 11, a.Answer, NULL)) Question11
  FROM tblAnswerInterview a
  JOIN tblTest t ON t.TestID = a.TestID AND t.ContestID = intContestID
  JOIN tblStudent s ON s.StudentID = a.StudentID
  WHERE a.Active = 1
  GROUP BY a.StudentID, a.TestID, a.JudgeNumber
  ORDER BY s.StudentNumber, t.TestNumber, a.JudgeNumber;
END //
DELIMITER ;
