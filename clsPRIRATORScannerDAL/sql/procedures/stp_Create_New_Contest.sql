-- Adds a contest named strContestName starting and ending today, with three judges for speech, interview and essay and
-- MasterID 1 (the one master the program uses).
DROP PROCEDURE IF EXISTS stp_Create_New_Contest;
DELIMITER //
CREATE PROCEDURE stp_Create_New_Contest(IN strContestName VARCHAR(255), IN strModifyBy VARCHAR(255))
BEGIN
  INSERT INTO tblContest (Name, StartDate, EndDate, NumberOfJudgesSpeech, NumberOfJudgesInterview, NumberOfJudgesEssay,
                          MasterID, Active, CreatedDate, ModifiedBy, ModifiedDate)
  VALUES (strContestName, CURDATE(), CURDATE(), 3, 3, 3, 1, 1, NOW(3), strModifyBy, NOW(3));
END //
DELIMITER ;
