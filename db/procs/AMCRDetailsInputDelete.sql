DROP PROCEDURE IF EXISTS AMCRDetailsInputDelete;
DELIMITER //
CREATE PROCEDURE AMCRDetailsInputDelete(IN `@ChallanNo` BIGINT)
BEGIN
  -- Deletes an AM challan (CR, funds or receipt) with its rows.
  IF EXISTS (SELECT 1 FROM R1 WHERE ChallanNo = `@ChallanNo` AND IFNULL(AMSign, '') <> '') THEN
    DELETE FROM R2 WHERE ChallanNo = `@ChallanNo`;
    DELETE FROM R3 WHERE ChallanNo = `@ChallanNo`;
    DELETE FROM R4 WHERE ChallanNo = `@ChallanNo`;
    DELETE FROM Rn WHERE ChallanNo = `@ChallanNo`;
    DELETE FROM R1 WHERE ChallanNo = `@ChallanNo`;
  END IF;
END //
DELIMITER ;
