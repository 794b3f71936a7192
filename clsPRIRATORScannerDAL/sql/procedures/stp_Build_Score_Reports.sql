-- Shared computation of the post-competition score reports (not called by the program itself): fills, for one
-- contest, one temporary table per report, named like its holding table with tmp for tbl (tmpSelect_<report>),
-- with the columns of the report's result class plus ContestID. stp_Select_<report> returns such a table, and
-- stp_Create_Report_Tables copies them into the tblSelect_<report> holding tables.
-- Scores: objective = answers matching the active tblAnswerKey row x PointsPerQuestion x Multiplier of tblTest;
-- essay, interview and speech = the sum of a judge's (numeric) answers x PointsPerQuestion x Multiplier, averaged
-- over the judges not marked Divergent; an active tblStudentTestOverride score (the latest) replaces either.
-- Only active students of active teams and active tests count. A student's overall score is the sum of their test
-- scores, a team's the sum of the scores of its students marked CountScore. Ranks are dense (ties share a rank,
-- the next rank follows without a gap), highest score first, and null where there is no score.
DROP PROCEDURE IF EXISTS stp_Build_Score_Reports;
DELIMITER //
CREATE PROCEDURE stp_Build_Score_Reports(IN intContestID INT)
BEGIN
  DROP TEMPORARY TABLE IF EXISTS tmpReportStudent, tmpReportTeam, tmpReportTest, tmpReportScore, tmpReportTeamScore,
    tmpSelect_Team_OverAll_Score_By_Contest, tmpSelect_Team_OverAll_Score_By_Test_By_Contest,
    tmpSelect_Team_Objective_Score_By_Contest, tmpSelect_Student_OverAll_Score_By_Contest,
    tmpSelect_Student_OverAll_Score_By_Test_By_Contest, tmpSelect_Team_Individual_Rankings;

  CREATE TEMPORARY TABLE tmpReportTeam AS
    SELECT c.ContestID, c.Name, c.City, c.State, c.StartDate, c.EndDate, c.OrganizationName, c.Theme,
           t.TeamID, t.Name AS TeamName, t.TeamNumber, t.Region, t.DivisionID, d.Name AS Division,
           t.CategoryID, g.Name AS Category
    FROM tblContest c
    JOIN tblTeam t ON t.ContestID = c.ContestID AND t.Active = 1
    LEFT JOIN tblDivision d ON d.DivisionID = t.DivisionID
    LEFT JOIN tblCategory g ON g.CategoryID = t.CategoryID
    WHERE c.ContestID = intContestID;

  CREATE TEMPORARY TABLE tmpReportStudent AS
    SELECT m.*, s.StudentID, s.StudentNumber, s.FirstName, s.LastName, s.Pronunciation, s.ClassID,
           cl.Name AS HSV, s.CountScore
    FROM tmpReportTeam m
    JOIN tblStudent s ON s.TeamID = m.TeamID AND s.Active = 1
    LEFT JOIN tblClass cl ON cl.ClassID = s.ClassID;

  -- Slot = the test's place in the thirteen test columns of the individual rankings, in stp_TestSelector's order
  -- (objective tests first, then by TestNumber).
  CREATE TEMPORARY TABLE tmpReportTest AS
    SELECT t.TestID, t.Name AS TestName, t.PointsPerQuestion, t.Multiplier,
           COALESCE(tt.Name = 'Objective', 0) AS IsObjective,
           ROW_NUMBER() OVER (ORDER BY COALESCE(tt.Name = 'Objective', 0) DESC, t.TestNumber, t.TestID) AS Slot
    FROM tblTest t
    LEFT JOIN tblTestType tt ON tt.TestTypeID = t.TestTypeID
    WHERE t.ContestID = intContestID AND t.Active = 1;

  CREATE TEMPORARY TABLE tmpReportScore AS
    WITH judged AS (
      SELECT a.StudentID, a.TestID, a.JudgeNumber,
             SUM(IF(a.Answer REGEXP '^ *-?[0-9]+([.][0-9]+)? *$', CAST(a.Answer AS DECIMAL(18,4)), 0)) AS Points
      FROM (SELECT StudentID, TestID, JudgeNumber, Answer FROM tblAnswerEssay WHERE Active = 1 AND Divergent = 0
            UNION ALL
            SELECT StudentID, TestID, JudgeNumber, Answer FROM tblAnswerInterview WHERE Active = 1 AND Divergent = 0
            UNION ALL
            SELECT StudentID, TestID, JudgeNumber, Answer FROM tblAnswerSpeech WHERE Active = 1 AND Divergent = 0) a
      JOIN tmpReportTest x ON x.TestID = a.TestID
      GROUP BY a.StudentID, a.TestID, a.JudgeNumber),
    computed AS (
      SELECT a.StudentID, a.TestID, COUNT(k.AnswerKeyID) * x.PointsPerQuestion * x.Multiplier AS Score
      FROM tblAnswer a
      JOIN tmpReportTest x ON x.TestID = a.TestID
      LEFT JOIN tblAnswerKey k ON k.TestID = a.TestID AND k.QuestionNumber = a.QuestionNumber
                              AND k.Active = 1 AND k.Answer <> '' AND k.Answer = a.Answer
      WHERE a.Active = 1
      GROUP BY a.StudentID, a.TestID, x.PointsPerQuestion, x.Multiplier
      UNION ALL
      SELECT j.StudentID, j.TestID, AVG(j.Points) * x.PointsPerQuestion * x.Multiplier
      FROM judged j
      JOIN tmpReportTest x ON x.TestID = j.TestID
      GROUP BY j.StudentID, j.TestID, x.PointsPerQuestion, x.Multiplier),
    overrides AS (
      SELECT o.StudentID, o.TestID, o.Score
      FROM tblStudentTestOverride o
      WHERE o.Active = 1 AND o.StudentTestOverrideID =
            (SELECT MAX(o2.StudentTestOverrideID) FROM tblStudentTestOverride o2
             WHERE o2.Active = 1 AND o2.StudentID = o.StudentID AND o2.TestID = o.TestID))
    SELECT s.StudentID, x.TestID, CAST(COALESCE(o.Score, cp.Score) AS DECIMAL(18,4)) AS Score
    FROM tmpReportStudent s
    JOIN tmpReportTest x
    LEFT JOIN (SELECT StudentID, TestID, SUM(Score) AS Score FROM computed GROUP BY StudentID, TestID) cp
           ON cp.StudentID = s.StudentID AND cp.TestID = x.TestID
    LEFT JOIN overrides o ON o.StudentID = s.StudentID AND o.TestID = x.TestID
    WHERE COALESCE(o.Score, cp.Score) IS NOT NULL;

  -- Teams

  CREATE TEMPORARY TABLE tmpReportTeamScore AS
    WITH totals AS (
      SELECT m.TeamID, m.DivisionID, m.CategoryID,
             (SELECT CAST(SUM(r.Score) AS DECIMAL(18,4)) FROM tmpReportScore r
              JOIN tmpReportStudent s ON s.StudentID = r.StudentID
              WHERE s.TeamID = m.TeamID AND s.CountScore = 1) AS TeamScore
      FROM tmpReportTeam m)
    SELECT TeamID, TeamScore,
           IF(TeamScore IS NULL, NULL, DENSE_RANK() OVER wAll) AS TeamRank,
           IF(TeamScore IS NULL, NULL, DENSE_RANK() OVER wDivision) AS TeamRankDivision,
           IF(TeamScore IS NULL, NULL, DENSE_RANK() OVER wCategory) AS TeamRankCategory
    FROM totals
    WINDOW
      wAll AS (ORDER BY TeamScore DESC),
      wDivision AS (PARTITION BY DivisionID ORDER BY TeamScore DESC),
      wCategory AS (PARTITION BY CategoryID ORDER BY TeamScore DESC);

  CREATE TEMPORARY TABLE tmpSelect_Team_OverAll_Score_By_Contest AS
    SELECT m.ContestID, m.Name, m.City, m.State, m.StartDate, m.EndDate, m.OrganizationName, m.TeamName, m.TeamNumber,
           ts.TeamScore, m.Division, m.Category, m.Theme, m.Region
    FROM tmpReportTeam m
    JOIN tmpReportTeamScore ts ON ts.TeamID = m.TeamID;

  CREATE TEMPORARY TABLE tmpSelect_Team_OverAll_Score_By_Test_By_Contest AS
    SELECT m.ContestID, m.Name, m.City, m.State, m.StartDate, m.EndDate, m.OrganizationName, m.TeamName, m.TeamNumber,
           x.TestID, x.TestName,
           (SELECT CAST(SUM(r.Score) AS DECIMAL(18,4)) FROM tmpReportScore r
            JOIN tmpReportStudent s ON s.StudentID = r.StudentID
            WHERE s.TeamID = m.TeamID AND s.CountScore = 1 AND r.TestID = x.TestID) AS TeamScore,
           m.Division, m.Category, m.Theme, m.Region
    FROM tmpReportTeam m
    JOIN tmpReportTest x;

  CREATE TEMPORARY TABLE tmpSelect_Team_Objective_Score_By_Contest AS
    SELECT m.ContestID, m.Name, m.City, m.State, m.StartDate, m.EndDate, m.OrganizationName, m.TeamName AS Teamname,
           m.TeamNumber,
           (SELECT CAST(SUM(r.Score) AS DECIMAL(18,4)) FROM tmpReportScore r
            JOIN tmpReportStudent s ON s.StudentID = r.StudentID
            JOIN tmpReportTest x ON x.TestID = r.TestID
            WHERE s.TeamID = m.TeamID AND s.CountScore = 1 AND x.IsObjective = 1) AS TeamScore,
           m.Division, m.Category, m.Theme, m.Region
    FROM tmpReportTeam m;

  -- Students, overall and by test

  CREATE TEMPORARY TABLE tmpSelect_Student_OverAll_Score_By_Contest AS
    WITH scored AS (
      SELECT s.*, (SELECT CAST(SUM(r.Score) AS DECIMAL(18,4)) FROM tmpReportScore r
                   WHERE r.StudentID = s.StudentID) AS StudentScore
      FROM tmpReportStudent s)
    SELECT ContestID, Name, City, State, StartDate, EndDate, OrganizationName, TeamName, TeamNumber, Division, Category,
           StudentScore, Theme, Region, StudentID, StudentNumber, FirstName, LastName, HSV,
           IF(StudentScore IS NULL, NULL, DENSE_RANK() OVER wAll) AS DenseRank,
           IF(StudentScore IS NULL, NULL, DENSE_RANK() OVER wDivision) AS DivisionDenseRank,
           IF(StudentScore IS NULL, NULL, DENSE_RANK() OVER wCategory) AS CategoryDenseRank,
           IF(StudentScore IS NULL, NULL, DENSE_RANK() OVER wClass) AS ClassDenseRank,
           IF(StudentScore IS NULL, NULL, DENSE_RANK() OVER wDivisionClass) AS DivisionClassDenseRank,
           IF(StudentScore IS NULL, NULL, DENSE_RANK() OVER wCategoryClass) AS CategoryClassDenseRank,
           IF(StudentScore IS NULL, NULL, DENSE_RANK() OVER wTeam) AS TeamDenseRank
    FROM scored
    WINDOW
      wAll AS (ORDER BY StudentScore DESC),
      wDivision AS (PARTITION BY DivisionID ORDER BY StudentScore DESC),
      wCategory AS (PARTITION BY CategoryID ORDER BY StudentScore DESC),
      wClass AS (PARTITION BY ClassID ORDER BY StudentScore DESC),
      wDivisionClass AS (PARTITION BY DivisionID, ClassID ORDER BY StudentScore DESC),
      wCategoryClass AS (PARTITION BY CategoryID, ClassID ORDER BY StudentScore DESC),
      wTeam AS (PARTITION BY TeamID ORDER BY StudentScore DESC);

  CREATE TEMPORARY TABLE tmpSelect_Student_OverAll_Score_By_Test_By_Contest AS
    WITH scored AS (
      SELECT s.*, x.TestID, x.TestName, r.Score AS StudentScore
      FROM tmpReportStudent s
      JOIN tmpReportTest x
      LEFT JOIN tmpReportScore r ON r.StudentID = s.StudentID AND r.TestID = x.TestID)
    SELECT ContestID, Name, City, State, StartDate, EndDate, OrganizationName, TeamName, TeamNumber, Division, Category,
           TestID, TestName, StudentScore, Theme, Region, StudentID, StudentNumber, FirstName, LastName, HSV,
           IF(StudentScore IS NULL, NULL, DENSE_RANK() OVER wAll) AS DenseRank,
           IF(StudentScore IS NULL, NULL, DENSE_RANK() OVER wDivision) AS DivisionDenseRank,
           IF(StudentScore IS NULL, NULL, DENSE_RANK() OVER wCategory) AS CategoryDenseRank,
           IF(StudentScore IS NULL, NULL, DENSE_RANK() OVER wClass) AS ClassDenseRank,
           IF(StudentScore IS NULL, NULL, DENSE_RANK() OVER wDivisionClass) AS DivisionClassDenseRank,
           IF(StudentScore IS NULL, NULL, DENSE_RANK() OVER wCategoryClass) AS CategoryClassDenseRank,
           IF(StudentScore IS NULL, NULL, DENSE_RANK() OVER wTeam) AS TeamDenseRank
    FROM scored
    WINDOW
      wAll AS (PARTITION BY TestID ORDER BY StudentScore DESC),
      wDivision AS (PARTITION BY TestID, DivisionID ORDER BY StudentScore DESC),
      wCategory AS (PARTITION BY TestID, CategoryID ORDER BY StudentScore DESC),
      wClass AS (PARTITION BY TestID, ClassID ORDER BY StudentScore DESC),
      wDivisionClass AS (PARTITION BY TestID, DivisionID, ClassID ORDER BY StudentScore DESC),
      wCategoryClass AS (PARTITION BY TestID, CategoryID, ClassID ORDER BY StudentScore DESC),
      wTeam AS (PARTITION BY TestID, TeamID ORDER BY StudentScore DESC);

  -- Team report with individual rankings: a student's overall row, the team's score and ranks, and thirteen test
  -- slots (unused slots have no name and rank 0).
  CREATE TEMPORARY TABLE tmpSelect_Team_Individual_Rankings AS
    WITH slots AS (
      SELECT s.StudentID, s.TeamID, s.Pronunciation,
             COALESCE(MAX(CASE WHEN x.Slot = 1 THEN b.DenseRank END), 0) AS Test1Rank,
             MAX(CASE WHEN x.Slot = 1 THEN b.StudentScore END) AS StudentScore1,
             MAX(CASE WHEN x.Slot = 1 THEN x.TestName END) AS TestName1,
             COALESCE(MAX(CASE WHEN x.Slot = 2 THEN b.DenseRank END), 0) AS Test2Rank,
             MAX(CASE WHEN x.Slot = 2 THEN b.StudentScore END) AS StudentScore2,
             MAX(CASE WHEN x.Slot = 2 THEN x.TestName END) AS TestName2,
             COALESCE(MAX(CASE WHEN x.Slot = 3 THEN b.DenseRank END), 0) AS Test3Rank,
             MAX(CASE WHEN x.Slot = 3 THEN b.StudentScore END) AS StudentScore3,
             MAX(CASE WHEN x.Slot = 3 THEN x.TestName END) AS TestName3,
             COALESCE(MAX(CASE WHEN x.Slot = 4 THEN b.DenseRank END), 0) AS Test4Rank,
             MAX(CASE WHEN x.Slot = 4 THEN b.StudentScore END) AS StudentScore4,
             MAX(CASE WHEN x.Slot = 4 THEN x.TestName END) AS TestName4,
             COALESCE(MAX(CASE WHEN x.Slot = 5 THEN b.DenseRank END), 0) AS Test5Rank,
             MAX(CASE WHEN x.Slot = 5 THEN b.StudentScore END) AS StudentScore5,
             MAX(CASE WHEN x.Slot = 5 THEN x.TestName END) AS TestName5,
             COALESCE(MAX(CASE WHEN x.Slot = 6 THEN b.DenseRank END), 0) AS Test6Rank,
             MAX(CASE WHEN x.Slot = 6 THEN b.StudentScore END) AS StudentScore6,
             MAX(CASE WHEN x.Slot = 6 THEN x.TestName END) AS TestName6,
             COALESCE(MAX(CASE WHEN x.Slot = 7 THEN b.DenseRank END), 0) AS Test7Rank,
             MAX(CASE WHEN x.Slot = 7 THEN b.StudentScore END) AS StudentScore7,
             MAX(CASE WHEN x.Slot = 7 THEN x.TestName END) AS TestName7,
             COALESCE(MAX(CASE WHEN x.Slot = 8 THEN b.DenseRank END), 0) AS Test8Rank,
             MAX(CASE WHEN x.Slot = 8 THEN b.StudentScore END) AS StudentScore8,
             MAX(CASE WHEN x.Slot = 8 THEN x.TestName END) AS TestName8,
             COALESCE(MAX(CASE WHEN x.Slot = 9 THEN b.DenseRank END), 0) AS Test9Rank,
             MAX(CASE WHEN x.Slot = 9 THEN b.StudentScore END) AS StudentScore9,
             MAX(CASE WHEN x.Slot = 9 THEN x.TestName END) AS TestName9,
             COALESCE(MAX(CASE WHEN x.Slot = 10 THEN b.DenseRank END), 0) AS Test10Rank,
             MAX(CASE WHEN x.Slot = 10 THEN b.StudentScore END) AS StudentScore10,
             MAX(CASE WHEN x.Slot = 10 THEN x.TestName END) AS TestName10,
             COALESCE(MAX(CASE WHEN x.Slot = 11 THEN b.DenseRank END), 0) AS Test11Rank,
             COALESCE(MAX(CASE WHEN x.Slot = 11 THEN b.StudentScore END), 0) AS StudentScore11,
             MAX(CASE WHEN x.Slot = 11 THEN x.TestName END) AS TestName11,
             COALESCE(MAX(CASE WHEN x.Slot = 12 THEN b.DenseRank END), 0) AS Test12Rank,
             COALESCE(MAX(CASE WHEN x.Slot = 12 THEN b.StudentScore END), 0) AS StudentScore12,
             MAX(CASE WHEN x.Slot = 12 THEN x.TestName END) AS TestName12,
             COALESCE(MAX(CASE WHEN x.Slot = 13 THEN b.DenseRank END), 0) AS Test13Rank,
             COALESCE(MAX(CASE WHEN x.Slot = 13 THEN b.StudentScore END), 0) AS StudentScore13,
             MAX(CASE WHEN x.Slot = 13 THEN x.TestName END) AS TestName13,
             MAX(CASE WHEN x.Slot = 1 THEN b.ClassDenseRank END) AS Test1ClassRank,
             MAX(CASE WHEN x.Slot = 1 THEN b.DivisionClassDenseRank END) AS Test1DivisionClassRank,
             MAX(CASE WHEN x.Slot = 1 THEN b.CategoryClassDenseRank END) AS Test1CategoryClassRank,
             MAX(CASE WHEN x.Slot = 2 THEN b.ClassDenseRank END) AS Test2ClassRank,
             MAX(CASE WHEN x.Slot = 2 THEN b.DivisionClassDenseRank END) AS Test2DivisionClassRank,
             MAX(CASE WHEN x.Slot = 2 THEN b.CategoryClassDenseRank END) AS Test2CategoryClassRank,
             MAX(CASE WHEN x.Slot = 3 THEN b.ClassDenseRank END) AS Test3ClassRank,
             MAX(CASE WHEN x.Slot = 3 THEN b.DivisionClassDenseRank END) AS Test3DivisionClassRank,
             MAX(CASE WHEN x.Slot = 3 THEN b.CategoryClassDenseRank END) AS Test3CategoryClassRank,
             MAX(CASE WHEN x.Slot = 4 THEN b.ClassDenseRank END) AS Test4ClassRank,
             MAX(CASE WHEN x.Slot = 4 THEN b.DivisionClassDenseRank END) AS Test4DivisionClassRank,
             MAX(CASE WHEN x.Slot = 4 THEN b.CategoryClassDenseRank END) AS Test4CategoryClassRank,
             MAX(CASE WHEN x.Slot = 5 THEN b.ClassDenseRank END) AS Test5ClassRank,
             MAX(CASE WHEN x.Slot = 5 THEN b.DivisionClassDenseRank END) AS Test5DivisionClassRank,
             MAX(CASE WHEN x.Slot = 5 THEN b.CategoryClassDenseRank END) AS Test5CategoryClassRank,
             MAX(CASE WHEN x.Slot = 6 THEN b.ClassDenseRank END) AS Test6ClassRank,
             MAX(CASE WHEN x.Slot = 6 THEN b.DivisionClassDenseRank END) AS Test6DivisionClassRank,
             MAX(CASE WHEN x.Slot = 6 THEN b.CategoryClassDenseRank END) AS Test6CategoryClassRank,
             MAX(CASE WHEN x.Slot = 7 THEN b.ClassDenseRank END) AS Test7ClassRank,
             MAX(CASE WHEN x.Slot = 7 THEN b.DivisionClassDenseRank END) AS Test7DivisionClassRank,
             MAX(CASE WHEN x.Slot = 7 THEN b.CategoryClassDenseRank END) AS Test7CategoryClassRank,
             MAX(CASE WHEN x.Slot = 8 THEN b.ClassDenseRank END) AS Test8ClassRank,
             MAX(CASE WHEN x.Slot = 8 THEN b.DivisionClassDenseRank END) AS Test8DivisionClassRank,
             MAX(CASE WHEN x.Slot = 8 THEN b.CategoryClassDenseRank END) AS Test8CategoryClassRank,
             MAX(CASE WHEN x.Slot = 9 THEN b.ClassDenseRank END) AS Test9ClassRank,
             MAX(CASE WHEN x.Slot = 9 THEN b.DivisionClassDenseRank END) AS Test9DivisionClassRank,
             MAX(CASE WHEN x.Slot = 9 THEN b.CategoryClassDenseRank END) AS Test9CategoryClassRank,
             MAX(CASE WHEN x.Slot = 10 THEN b.ClassDenseRank END) AS Test10ClassRank,
             MAX(CASE WHEN x.Slot = 10 THEN b.DivisionClassDenseRank END) AS Test10DivisionClassRank,
             MAX(CASE WHEN x.Slot = 10 THEN b.CategoryClassDenseRank END) AS Test10CategoryClassRank,
             MAX(CASE WHEN x.Slot = 11 THEN b.ClassDenseRank END) AS Test11ClassRank,
             MAX(CASE WHEN x.Slot = 11 THEN b.DivisionClassDenseRank END) AS Test11DivisionClassRank,
             MAX(CASE WHEN x.Slot = 11 THEN b.CategoryClassDenseRank END) AS Test11CategoryClassRank,
             MAX(CASE WHEN x.Slot = 12 THEN b.ClassDenseRank END) AS Test12ClassRank,
             MAX(CASE WHEN x.Slot = 12 THEN b.DivisionClassDenseRank END) AS Test12DivisionClassRank,
             MAX(CASE WHEN x.Slot = 12 THEN b.CategoryClassDenseRank END) AS Test12CategoryClassRank,
             MAX(CASE WHEN x.Slot = 13 THEN b.ClassDenseRank END) AS Test13ClassRank,
             MAX(CASE WHEN x.Slot = 13 THEN b.DivisionClassDenseRank END) AS Test13DivisionClassRank,
             MAX(CASE WHEN x.Slot = 13 THEN b.CategoryClassDenseRank END) AS Test13CategoryClassRank
      FROM tmpReportStudent s
      LEFT JOIN tmpSelect_Student_OverAll_Score_By_Test_By_Contest b ON b.StudentID = s.StudentID
      LEFT JOIN tmpReportTest x ON x.TestID = b.TestID
      GROUP BY s.StudentID, s.TeamID, s.Pronunciation)
    SELECT *
    FROM tmpSelect_Student_OverAll_Score_By_Contest
    JOIN slots USING (StudentID)
    JOIN tmpReportTeamScore USING (TeamID);
END //
DELIMITER ;
