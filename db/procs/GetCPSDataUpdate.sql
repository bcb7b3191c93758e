DROP PROCEDURE IF EXISTS GetCPSDataUpdate;
DELIMITER //
CREATE PROCEDURE GetCPSDataUpdate(IN `@Cid` BIGINT, IN `@tokenno` BIGINT, IN `@Cpsno` VARCHAR(15), IN `@Suffix` VARCHAR(10), IN `@CMonth` BIGINT,
  IN `@Cyear` BIGINT, IN `@Amount` BIGINT)
BEGIN
  UPDATE CpsData SET Cpsno = `@Cpsno`, Suffix = `@Suffix`, CMonth = `@CMonth`, Cyear = `@Cyear`, Amount = `@Amount`
  WHERE Cid = `@Cid` AND TokenNo = `@tokenno`;
END //
DELIMITER ;
