DROP PROCEDURE IF EXISTS AMCRDetailsInputDelete;
DELIMITER //
CREATE PROCEDURE AMCRDetailsInputDelete(IN `@ChallanNo` BIGINT)
BEGIN
  -- Deletes an AM challan (CR, funds or receipt) with its rows.
  IF EXISTS (SELECT 1 FROM R1 WHERE ChallanNo = `@ChallanNo` AND IFNULL(AMSign, '') <> '') THEN
    CALL CRDetailsInputDelete(`@ChallanNo`);
  END IF;
END //
DELIMITER ;
