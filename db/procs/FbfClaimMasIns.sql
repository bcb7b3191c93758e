DROP PROCEDURE IF EXISTS FbfClaimMasIns;
DELIMITER //
CREATE PROCEDURE FbfClaimMasIns(`@TypeofClaim` CHAR(1), `@Cdesc` VARCHAR(100), `@ClaimAmount` INT)
BEGIN
  INSERT INTO FbfClaimType (TypeofClaim, Cdesc, ClaimAmount) VALUES (`@TypeofClaim`, `@Cdesc`, `@ClaimAmount`);
END //
DELIMITER ;
