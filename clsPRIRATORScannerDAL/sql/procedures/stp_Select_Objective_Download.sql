-- The contest's objective answers for the sync service: one row per active answer (question) on the contest's tests.
DROP PROCEDURE IF EXISTS stp_Select_Objective_Download;
DELIMITER //
CREATE PROCEDURE stp_Select_Objective_Download(IN intContestID INT)
BEGIN
  SELECT a.StudentID, a.TestID, a.QuestionNumber, a.Answer
  FROM tblAnswer a
  JOIN tblTest t ON t.TestID = a.TestID
  WHERE t.ContestID = intContestID AND a.Active = 1
  ORDER BY a.StudentID, a.TestID, a.QuestionNumber;
END //
DELIMITER ;
