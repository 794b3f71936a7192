-- Pre-slugged interview score sheets (frmPreSlugPrintForms): one row per active student of the contest's active
-- teams that has an interview room and time, selected test and judge. RoomName is the student's testing room (with
-- SeatNumber), InterviewRoom the interview room, which the room range applies to. Quartile splits each test's and
-- judge's sheets, in interview room and time order, into four piles (1-4).
-- Filters: strTestID is a comma list of TestIDs; the student numbers from strStudentNumberStart to
-- strStudentNumberEnd and the rooms from strRoomNameStart to strRoomNameEnd (room names as the form's room lists show
-- them; the range runs in their RoomNumber order, as the lists do) are inclusive, an empty bound leaves that end open.
-- The digits are the first four characters of the student number.
-- JudgeNumbers is a comma list of judge numbers ("1,3"); empty means every judge of the contest
-- (NumberOfJudgesInterview).
DROP PROCEDURE IF EXISTS stp_Select_Preslug_Interview;
DELIMITER //
CREATE PROCEDURE stp_Select_Preslug_Interview(IN intContestID INT, IN strTestID VARCHAR(4000),
  IN strStudentNumberStart VARCHAR(255), IN strStudentNumberEnd VARCHAR(255), IN strRoomNameStart VARCHAR(255),
  IN strRoomNameEnd VARCHAR(255), IN JudgeNumbers VARCHAR(255))
BEGIN
  WITH RECURSIVE judges (n) AS (SELECT 1 UNION ALL SELECT n + 1 FROM judges WHERE n < 99)
  SELECT c.Name, t.TestID, s.StudentNumber,
         SUBSTRING(s.StudentNumber, 1, 1) AS FirstDigit, SUBSTRING(s.StudentNumber, 2, 1) AS SecondDigit,
         SUBSTRING(s.StudentNumber, 3, 1) AS ThirdDigit, SUBSTRING(s.StudentNumber, 4, 1) AS FourthDigit,
         t.Name AS TestName, tr.Name AS RoomName, kr.Name AS InterviewRoom,
         CONCAT_WS(' ', s.FirstName, s.LastName) AS StudentName,
         NTILE(4) OVER (PARTITION BY t.TestID, j.n
                        ORDER BY kr.RoomNumber IS NULL, kr.RoomNumber, s.InterviewTime, s.StudentNumber) AS Quartile,
         s.SeatNumber, CAST(j.n AS CHAR) AS JudgeNumber, s.InterviewTime
  FROM tblContest c
  JOIN tblTest t ON t.ContestID = c.ContestID AND FIND_IN_SET(t.TestID, REPLACE(strTestID, ' ', '')) > 0
  JOIN judges j ON CASE WHEN COALESCE(JudgeNumbers, '') = '' THEN j.n <= c.NumberOfJudgesInterview
                        ELSE FIND_IN_SET(j.n, REPLACE(JudgeNumbers, ' ', '')) > 0 END
  JOIN tblTeam m ON m.ContestID = c.ContestID AND m.Active = 1
  JOIN tblStudent s ON s.TeamID = m.TeamID AND s.Active = 1
  LEFT JOIN tblRoom tr ON tr.RoomID = s.TestingRoomID
  JOIN tblRoom kr ON kr.RoomID = s.InterviewRoomID
  WHERE c.ContestID = intContestID
    AND s.InterviewTime IS NOT NULL
    AND (strStudentNumberStart IS NULL OR strStudentNumberStart = '' OR s.StudentNumber >= strStudentNumberStart)
    AND (strStudentNumberEnd IS NULL OR strStudentNumberEnd = '' OR s.StudentNumber <= strStudentNumberEnd)
    AND (strRoomNameStart IS NULL OR strRoomNameStart = '' OR kr.RoomNumber >=
         (SELECT MIN(x.RoomNumber) FROM tblRoom x
          WHERE x.ContestID = intContestID AND x.TestTypeID = kr.TestTypeID AND x.Name = strRoomNameStart))
    AND (strRoomNameEnd IS NULL OR strRoomNameEnd = '' OR kr.RoomNumber <=
         (SELECT MAX(x.RoomNumber) FROM tblRoom x
          WHERE x.ContestID = intContestID AND x.TestTypeID = kr.TestTypeID AND x.Name = strRoomNameEnd))
  ORDER BY t.TestNumber, t.TestID, kr.RoomNumber IS NULL, kr.RoomNumber, s.InterviewTime, s.StudentNumber, j.n;
END //
DELIMITER ;
