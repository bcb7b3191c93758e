DROP PROCEDURE IF EXISTS FBFAlllowance;
DELIMITER //
CREATE PROCEDURE FBFAlllowance(IN `@GPFNo` VARCHAR(10), IN `@GPFSuffix` VARCHAR(5))
BEGIN
  -- FBF claims already drawn for the subscriber.
  SELECT f.TokenNo, f.SanctionOrder, f.SanctionDate, t.Cdesc AS TypeofClaim, f.BillAmount
  FROM FbfBr f JOIN FbfClaimType t ON t.TypeofClaim = f.TypeofClaim WHERE f.GPFNo = `@GPFNo` AND f.GpfSuffix = `@GPFSuffix`;
END //
DELIMITER ;
