DROP PROCEDURE IF EXISTS Add_ServiceDetailsWithoutToDate;
DELIMITER //
CREATE PROCEDURE Add_ServiceDetailsWithoutToDate(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6), `@PostNo` CHAR(4), `@PostName` VARCHAR(30), `@FromDate` DATETIME, `@FromSession` VARCHAR(2), `@Place` VARCHAR(30), `@Order` VARCHAR(30), `@OrderDate` DATETIME, `@Substance` CHAR(30), `@BasicPay` VARCHAR(15))
BEGIN
  INSERT INTO ServiceDetails (EmpIdNo, EmpIdSuffix, PostNo, PostName, FromDate, FromSession, ToDate, ToSession, Place, OrderNo, OrderDate, Substance, BasicPay)
  VALUES (`@EmpIdNo`, `@EmpIdSuffix`, `@PostNo`, `@PostName`, `@FromDate`, `@FromSession`, NULL, NULL, `@Place`, `@Order`, `@OrderDate`, `@Substance`, `@BasicPay`)
  ON DUPLICATE KEY UPDATE PostName = `@PostName`, FromDate = `@FromDate`, FromSession = `@FromSession`, ToDate = NULL, ToSession = NULL, Place = `@Place`,
    OrderNo = `@Order`, OrderDate = `@OrderDate`, Substance = `@Substance`, BasicPay = `@BasicPay`;
END //
DELIMITER ;
