-- Pre-slugged objective answer sheets (frmPreSlugPrintForms): one row per active student of the contest's active
-- teams and selected test, with the student's testing room and seat.
-- Filters: strTestID is a comma list of TestIDs; the student numbers from strStudentNumberStart to
-- strStudentNumberEnd and the rooms from strRoomNameStart to strRoomNameEnd (room names as the form's room lists show
-- them; the range runs in their RoomNumber order, as the lists do) are inclusive, an empty bound leaves that end open.
-- The digits are the first four characters of the student number.
DROP PROCEDURE IF EXISTS stp_Select_Preslug_Objective;
DELIMITER //
CREATE PROCEDURE stp_Select_Preslug_Objective(IN intContestID INT, IN strTestID VARCHAR(4000),
  IN strStudentNumberStart VARCHAR(255), IN strStudentNumberEnd VARCHAR(255), IN strRoomNameStart VARCHAR(255),
  IN strRoomNameEnd VARCHAR(255))
BEGIN
  SELECT c.Name, t.TestID, s.StudentNumber,
         SUBSTRING(s.StudentNumber, 1, 1) AS FirstDigit, SUBSTRING(s.StudentNumber, 2, 1) AS SecondDigit,
         SUBSTRING(s.StudentNumber, 3, 1) AS ThirdDigit, SUBSTRING(s.StudentNumber, 4, 1) AS FourthDigit,
         t.Name AS TestName, tr.Name AS RoomName, CONCAT_WS(' ', s.FirstName, s.LastName) AS StudentName, s.SeatNumber
  FROM tblContest c
  JOIN tblTest t ON t.ContestID = c.ContestID AND FIND_IN_SET(t.TestID, REPLACE(strTestID, ' ', '')) > 0
  JOIN tblTeam m ON m.ContestID = c.ContestID AND m.Active = 1
  JOIN tblStudent s ON s.TeamID = m.TeamID AND s.Active = 1
  LEFT JOIN tblRoom tr ON tr.RoomID = s.TestingRoomID
  WHERE c.ContestID = intContestID
    AND (strStudentNumberStart IS NULL OR strStudentNumberStart = '' OR s.StudentNumber >= strStudentNumberStart)
    AND (strStudentNumberEnd IS NULL OR strStudentNumberEnd = '' OR s.StudentNumber <= strStudentNumberEnd)
    AND (strRoomNameStart IS NULL OR strRoomNameStart = '' OR tr.RoomNumber >=
         (SELECT MIN(x.RoomNumber) FROM tblRoom x
          WHERE x.ContestID = intContestID AND x.TestTypeID = tr.TestTypeID AND x.Name = strRoomNameStart))
    AND (strRoomNameEnd IS NULL OR strRoomNameEnd = '' OR tr.RoomNumber <=
         (SELECT MAX(x.RoomNumber) FROM tblRoom x
          WHERE x.ContestID = intContestID AND x.TestTypeID = tr.TestTypeID AND x.Name = strRoomNameEnd))
  ORDER BY t.TestNumber, t.TestID, tr.RoomNumber IS NULL, tr.RoomNumber, s.SeatNumber, s.StudentNumber;
END //
DELIMITER ;
