DROP PROCEDURE IF EXISTS FbfClaimMasUpt;
DELIMITER //
CREATE PROCEDURE FbfClaimMasUpt(`@TypeofClaim` CHAR(1), `@Cdesc` VARCHAR(100), `@ClaimAmount` INT)
BEGIN
  UPDATE FbfClaimType SET Cdesc = `@Cdesc`, ClaimAmount = `@ClaimAmount` WHERE TypeofClaim = `@TypeofClaim`;
END //
DELIMITER ;
