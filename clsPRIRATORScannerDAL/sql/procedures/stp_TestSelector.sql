-- The active tests of a contest in score-column order (stp_TestSelector_Result): objective tests first, then the judged
-- ones (essay, interview, speech), each by TestNumber. Row n is column Score<n> of stp_AllTestScores, and the last
-- three rows are also Score19..Score21 (the judged tests, which the score forms show in those columns).
DROP PROCEDURE IF EXISTS stp_TestSelector;
DELIMITER //
CREATE PROCEDURE stp_TestSelector(IN intContestID INT)
BEGIN
  SELECT ROW_NUMBER() OVER (ORDER BY COALESCE(tt.Name = 'Objective', 0) DESC, t.TestNumber, t.TestID) AS rownumber,
    t.TestID AS testid, t.Name AS name, t.TestTypeID AS testtypeid
  FROM tblTest t
  LEFT JOIN tblTestType tt ON tt.TestTypeID = t.TestTypeID
  WHERE t.ContestID = intContestID AND t.Active = 1
  ORDER BY rownumber;
END //
DELIMITER ;
