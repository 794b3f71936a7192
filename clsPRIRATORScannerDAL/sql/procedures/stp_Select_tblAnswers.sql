-- The tblAnswer rows (active or not) of the tests of a contest, read as tblAnswer entities.
DROP PROCEDURE IF EXISTS stp_Select_tblAnswers;
DELIMITER //
CREATE PROCEDURE stp_Select_tblAnswers(IN intContestID INT)
BEGIN
  SELECT a.*
  FROM tblAnswer a
  JOIN tblTest t ON t.TestID = a.TestID
  WHERE t.ContestID = intContestID
  ORDER BY a.TestID, a.StudentID, a.QuestionNumber;
END //
DELIMITER ;
