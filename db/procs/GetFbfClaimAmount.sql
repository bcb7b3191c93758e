DROP PROCEDURE IF EXISTS GetFbfClaimAmount;
DELIMITER //
CREATE PROCEDURE GetFbfClaimAmount(IN `@TypeofClaim` VARCHAR(1))
BEGIN
  -- The amount payable for the type of claim, returned.
  SET @__ret = (SELECT ClaimAmount FROM FbfClaimType WHERE TypeofClaim = `@TypeofClaim`);
END //
DELIMITER ;
