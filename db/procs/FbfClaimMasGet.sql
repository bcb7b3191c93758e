DROP PROCEDURE IF EXISTS FbfClaimMasGet;
DELIMITER //
CREATE PROCEDURE FbfClaimMasGet()
BEGIN
  SELECT TypeofClaim, Cdesc, ClaimAmount AS ClaimAmount FROM FbfClaimType ORDER BY TypeofClaim;
END //
DELIMITER ;
