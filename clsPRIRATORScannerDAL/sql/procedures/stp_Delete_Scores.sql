-- Scoring > Clear All Scores: deletes every answer sheet (objective with its answer overrides, essay, interview,
-- speech) and every score override of the tests of a contest. Answer keys, tests and students stay.
DROP PROCEDURE IF EXISTS stp_Delete_Scores;
DELIMITER //
CREATE PROCEDURE stp_Delete_Scores(IN intContestID INT)
BEGIN
  DELETE o FROM tblAnswerOverride o JOIN tblAnswer a ON a.AnswerID = o.AnswerID JOIN tblTest t ON t.TestID = a.TestID
  WHERE t.ContestID = intContestID;
  DELETE a FROM tblAnswer a JOIN tblTest t ON t.TestID = a.TestID WHERE t.ContestID = intContestID;
  DELETE a FROM tblAnswerEssay a JOIN tblTest t ON t.TestID = a.TestID WHERE t.ContestID = intContestID;
  DELETE a FROM tblAnswerInterview a JOIN tblTest t ON t.TestID = a.TestID WHERE t.ContestID = intContestID;
  DELETE a FROM tblAnswerSpeech a JOIN tblTest t ON t.TestID = a.TestID WHERE t.ContestID = intContestID;
  DELETE o FROM tblStudentTestOverride o JOIN tblTest t ON t.TestID = o.TestID WHERE t.ContestID = intContestID;
END //
DELIMITER ;
