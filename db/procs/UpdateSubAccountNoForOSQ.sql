DROP PROCEDURE IF EXISTS UpdateSubAccountNoForOSQ;
DELIMITER //
CREATE PROCEDURE UpdateSubAccountNoForOSQ(IN `@TokenNo` BIGINT, IN `@sbacno` VARCHAR(3))
BEGIN
  -- Second sub-account of O, S and Q bills.
  UPDATE P1 SET SRSANo = `@sbacno` WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
