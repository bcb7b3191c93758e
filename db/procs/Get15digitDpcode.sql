DROP PROCEDURE IF EXISTS Get15digitDpcode;
DELIMITER //
CREATE PROCEDURE Get15digitDpcode(IN `@ChallanNo` BIGINT)
BEGIN
  -- The challan's own DP code.
  SELECT DPCode FROM R1 WHERE ChallanNo = `@ChallanNo`;
END //
DELIMITER ;
