DROP PROCEDURE IF EXISTS GetCPSDataInsert;
DELIMITER //
CREATE PROCEDURE GetCPSDataInsert(IN `@tokenno` BIGINT, IN `@Cpsno` VARCHAR(15), IN `@Suffix` VARCHAR(10), IN `@CMonth` BIGINT, IN `@Cyear` BIGINT,
  IN `@Billmonth` BIGINT, IN `@Billyear` BIGINT, IN `@Amount` BIGINT)
BEGIN
  INSERT INTO CpsData (TokenNo, Cpsno, Suffix, CMonth, Cyear, Billmonth, Billyear, Amount)
  VALUES (`@tokenno`, `@Cpsno`, `@Suffix`, `@CMonth`, `@Cyear`, `@Billmonth`, `@Billyear`, `@Amount`);
END //
DELIMITER ;
