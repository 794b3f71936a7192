-- Input of the essay divergence check (clsFunctions.fncFindDivergentScoresEssay): one row per active student of an
-- active team, active essay test of the contest and judge with answers, divergent or not, with the judge's score (sum
-- of the numeric marks x PointsPerQuestion x Multiplier) rounded to a whole number; ordered by student, then judge, as
-- the check reads a student's judges in that order. The check recalculates divergence: it only sets flags, so the
-- contest's flags are cleared first, and a judge flagged before the others scored is judged again with them.
DROP PROCEDURE IF EXISTS stp_Select_Essay_Scores_For_Divergent;
DELIMITER //
CREATE PROCEDURE stp_Select_Essay_Scores_For_Divergent(IN intContestID INT)
BEGIN
  UPDATE tblAnswerEssay a JOIN tblTest t ON t.TestID = a.TestID AND t.ContestID = intContestID
  SET a.Divergent = 0 WHERE a.Divergent = 1;
  DROP TEMPORARY TABLE IF EXISTS tmp_Select_Essay_Scores_For_Divergent;
  CREATE TEMPORARY TABLE tmp_Select_Essay_Scores_For_Divergent (JudgeNumber INT NOT NULL, StudentID INT NOT NULL,
    Score INT)
  SELECT a.JudgeNumber, a.StudentID,
    ROUND(SUM(IF(a.Answer REGEXP '^ *-?[0-9]+([.][0-9]+)? *$', CAST(a.Answer AS DECIMAL(18,4)), 0))
          * t.PointsPerQuestion * t.Multiplier) AS Score,
    t.TestNumber, a.TestID
  FROM tblAnswerEssay a
  JOIN tblTest t ON t.TestID = a.TestID AND t.ContestID = intContestID AND t.Active = 1
  JOIN tblStudent s ON s.StudentID = a.StudentID AND s.Active = 1
  JOIN tblTeam tm ON tm.TeamID = s.TeamID AND tm.Active = 1
  WHERE a.Active = 1
  GROUP BY a.StudentID, a.TestID, a.JudgeNumber;

  SELECT JudgeNumber, StudentID, Score FROM tmp_Select_Essay_Scores_For_Divergent
  ORDER BY StudentID, TestNumber, TestID, JudgeNumber;
  DROP TEMPORARY TABLE tmp_Select_Essay_Scores_For_Divergent;
END //
DELIMITER ;
