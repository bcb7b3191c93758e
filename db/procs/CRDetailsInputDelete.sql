DROP PROCEDURE IF EXISTS CRDetailsInputDelete;
DELIMITER //
CREATE PROCEDURE CRDetailsInputDelete(IN `@ChallanNo` BIGINT)
BEGIN
  -- a challan with its break-up (R2 receipts, R3 stamps, R4 CR, Rn sub-account)
  DELETE FROM R2 WHERE ChallanNo = `@ChallanNo`;
  DELETE FROM R3 WHERE ChallanNo = `@ChallanNo`;
  DELETE FROM R4 WHERE ChallanNo = `@ChallanNo`;
  DELETE FROM Rn WHERE ChallanNo = `@ChallanNo`;
  DELETE FROM R1 WHERE ChallanNo = `@ChallanNo`;
END //
DELIMITER ;
