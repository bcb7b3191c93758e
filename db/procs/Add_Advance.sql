DROP PROCEDURE IF EXISTS Add_Advance;
DELIMITER //
CREATE PROCEDURE Add_Advance(`@BasNo` VARCHAR(10), `@UnitNo` VARCHAR(10), `@TokenNo` BIGINT, `@GPFNo` CHAR(10), `@EmpName` VARCHAR(30), `@EmpIdSuffix` VARCHAR(20), `@BillDate` DATETIME, `@MsNo` BIGINT, `@OrderNo` BIGINT, `@DOCode` VARCHAR(30), `@OrderDate` DATETIME, `@Reason` VARCHAR(50), `@Amount` DECIMAL(12,2))
BEGIN
  INSERT INTO OSAdvance (GPFNo, EmpIdSuffix, TokenNo, BasNo, UnitNo, EmpName, BillDate, MsNo, OrderNo, DOCode, OrderDate, Reason, Amount)
  VALUES (`@GPFNo`, `@EmpIdSuffix`, `@TokenNo`, `@BasNo`, `@UnitNo`, `@EmpName`, `@BillDate`, `@MsNo`, `@OrderNo`, `@DOCode`, `@OrderDate`, `@Reason`, `@Amount`)
  ON DUPLICATE KEY UPDATE BasNo = `@BasNo`, UnitNo = `@UnitNo`, EmpName = `@EmpName`, BillDate = `@BillDate`, OrderNo = `@OrderNo`, DOCode = `@DOCode`,
    OrderDate = `@OrderDate`, Reason = `@Reason`, Amount = `@Amount`;
END //
DELIMITER ;
