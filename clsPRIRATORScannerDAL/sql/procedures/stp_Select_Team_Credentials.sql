-- The sign-ins given to the contest's teams (tblCredential_Team_Xref): one row per credential and team.
DROP PROCEDURE IF EXISTS stp_Select_Team_Credentials;
DELIMITER //
CREATE PROCEDURE stp_Select_Team_Credentials(IN intContestID INT)
BEGIN
  SELECT cr.CredentialID, t.TeamID, t.TeamNumber, cr.Username AS UserName, cr.Name, cr.CredentialDescription,
         cr.Providence
  FROM tblCredential_Team_Xref x
  JOIN tblCredential cr ON cr.CredentialID = x.CredentialID
  JOIN tblTeam t ON t.TeamID = x.TeamID
  WHERE t.ContestID = intContestID
  ORDER BY t.TeamNumber, cr.Username;
END //
DELIMITER ;
