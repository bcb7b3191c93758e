DROP PROCEDURE IF EXISTS Add_LTCDetails;
DELIMITER //
CREATE PROCEDURE Add_LTCDetails(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6), `@LTCNo` CHAR(4), `@BlockYear` VARCHAR(15), `@OrderNo` VARCHAR(30), `@OrderDate` DATETIME, `@Place` VARCHAR(20), `@Nature` VARCHAR(1), `@FromDate` DATETIME, `@ToDate` DATETIME, `@LtcAvailed` VARCHAR(2), `@Description` VARCHAR(100))
BEGIN
  INSERT INTO LTCDetails (EmpIdNo, EmpIdSuffix, LTCNo, BlockYear, OrderNo, OrderDate, Place, Nature, FromDate, ToDate, LtcAvailed, Description)
  VALUES (`@EmpIdNo`, `@EmpIdSuffix`, `@LTCNo`, `@BlockYear`, `@OrderNo`, `@OrderDate`, `@Place`, `@Nature`, `@FromDate`, `@ToDate`, `@LtcAvailed`, `@Description`)
  ON DUPLICATE KEY UPDATE BlockYear = `@BlockYear`, OrderNo = `@OrderNo`, OrderDate = `@OrderDate`, Place = `@Place`, Nature = `@Nature`, FromDate = `@FromDate`,
    ToDate = `@ToDate`, LtcAvailed = `@LtcAvailed`, Description = `@Description`;
END //
DELIMITER ;
