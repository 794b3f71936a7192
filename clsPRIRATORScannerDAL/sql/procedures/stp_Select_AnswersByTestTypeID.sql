-- Active objective answers of a contest, one row per student and test that has answers, pivoted by question number into
-- Question1..Question50 (stp_Select_AnswersByTestTypeID_Result).
DROP PROCEDURE IF EXISTS stp_Select_AnswersByTestTypeID;
DELIMITER //
CREATE PROCEDURE stp_Select_AnswersByTestTypeID(IN intContestID INT)
BEGIN
  SELECT a.TestID, t.Name AS TestName, a.StudentID, s.StudentNumber,
    CONCAT_WS(' ', s.FirstName, s.LastName) AS StudentName,
    MAX(IF(a.QuestionNumber = 1, a.Answer, NULL)) Question1, MAX(IF(a.QuestionNumber = 2, a.Answer, NULL)) Question2,
    MAX(IF(a.QuestionNumber = 3, a.Answer, NULL)) Question3, MAX(IF(a.QuestionNumber = 4, a.Answer, NULL)) Question4,
    MAX(IF(a.QuestionNumber = 5, a.Answer, NULL)) Question5, MAX(IF(a.QuestionNumber = 6, a.Answer, NULL)) Question6,
    MAX(IF(a.QuestionNumber = 7, a.Answer, NULL)) Question7, MAX(IF(a.QuestionNumber = 8, a.Answer, NULL)) Question8,
    MAX(IF(a.QuestionNumber = 9, a.Answer, NULL)) Question9, MAX(IF(a.QuestionNumber = 10, a.Answer, NULL)) Question10,
    MAX(IF(a.QuestionNumber = 11, a.Answer, NULL)) Question11, MAX(IF(a.QuestionNumber = 12, a.Answer, NULL)) Question12,
    MAX(IF(a.QuestionNumber = 13, a.Answer, NULL)) Question13, MAX(IF(a.QuestionNumber = 14, a.Answer, NULL)) Question14,
    MAX(IF(a.QuestionNumber = 15, a.Answer, NULL)) Question15, MAX(IF(a.QuestionNumber = 16, a.Answer, NULL)) Question16,
    MAX(IF(a.QuestionNumber = 17, a.Answer, NULL)) Question17, MAX(IF(a.QuestionNumber = 18, a.Answer, NULL)) Question18,
    MAX(IF(a.QuestionNumber = 19, a.Answer, NULL)) Question19, MAX(IF(a.QuestionNumber = 20, a.Answer, NULL)) Question20,
    MAX(IF(a.QuestionNumber = 21, a.Answer, NULL)) Question21, MAX(IF(a.QuestionNumber = 22, a.Answer, NULL)) Question22,
    MAX(IF(a.QuestionNumber = 23, a.Answer, NULL)) Question23, MAX(IF(a.QuestionNumber = 24, a.Answer, NULL)) Question24,
    MAX(IF(a.QuestionNumber = 25, a.Answer, NULL)) Question25, MAX(IF(a.QuestionNumber = 26, a.Answer, NULL)) Question26,
    MAX(IF(a.QuestionNumber = 27, a.Answer, NULL)) Question27, MAX(IF(a.QuestionNumber = 28, a.Answer, NULL)) Question28,
    MAX(IF(a.QuestionNumber = 29, a.Answer, NULL)) Question29, MAX(IF(a.QuestionNumber = 30, a.Answer, NULL)) Question30,
    MAX(IF(a.QuestionNumber = 31, a.Answer, NULL)) Question31, MAX(IF(a.QuestionNumber = 32, a.Answer, NULL)) Question32,
    MAX(IF(a.QuestionNumber = 33, a.Answer, NULL)) Question33, MAX(IF(a.QuestionNumber = 34, a.Answer, NULL)) Question34,
    MAX(IF(a.QuestionNumber = 35, a.Answer, NULL)) Question35, MAX(IF(a.QuestionNumber = 36, a.Answer, NULL)) Question36,
    MAX(IF(a.QuestionNumber = 37, a.Answer, NULL)) Question37, MAX(IF(a.QuestionNumber = 38, a.Answer, NULL)) Question38,
    MAX(IF(a.QuestionNumber = 39, a.Answer, NULL)) Question39, MAX(IF(a.QuestionNumber = 40, a.Answer, NULL)) Question40,
    MAX(IF(a.QuestionNumber = 41, a.Answer, NULL)) Question41, MAX(IF(a.QuestionNumber = 42, a.Answer, NULL)) Question42,
    MAX(IF(a.QuestionNumber = 43, a.Answer, NULL)) Question43, MAX(IF(a.QuestionNumber = 44, a.Answer, NULL)) Question44,
    MAX(IF(a.QuestionNumber = 45, a.Answer, NULL)) Question45, MAX(IF(a.QuestionNumber = 46, a.Answer, NULL)) Question46,
    MAX(IF(a.QuestionNumber = 47, a.Answer, NULL)) Question47, MAX(IF(a.QuestionNumber = 48, a.Answer, NULL)) Question48,
    MAX(IF(a.QuestionNumber = 49, a.Answer, NULL)) Question49, MAX(IF(a.QuestionNumber = 50, a.Answer, NULL)) Question50
  FROM tblAnswer a
  JOIN tblTest t ON t.TestID = a.TestID AND t.ContestID = intContestID
  JOIN tblStudent s ON s.StudentID = a.StudentID
  WHERE a.Active = 1
  GROUP BY a.StudentID, a.TestID
  ORDER BY s.StudentNumber, t.TestNumber;
END //
DELIMITER ;
