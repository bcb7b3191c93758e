DROP PROCEDURE IF EXISTS depositmasterIns;
DELIMITER //
CREATE PROCEDURE depositmasterIns(IN `@remittersname` VARCHAR(50), IN `@deposit_type` VARCHAR(20), IN `@depositdate` VARCHAR(10),
  IN `@depositamount` BIGINT, IN `@bankchallannumber` VARCHAR(17), IN `@Dpcode` VARCHAR(15), OUT `@DepositNo` BIGINT,
  IN `@RefAuthority` VARCHAR(30), IN `@DepositPlace` VARCHAR(30), IN `@purpose` VARCHAR(50), IN `@TOCode` VARCHAR(4))
BEGIN
  -- registers a deposit under the office's next deposit number (year, STO code, 7-digit serial, as the refund audit builds it)
  UPDATE Challan_Details SET LastDepositNo = IFNULL(LastDepositNo, 0) + 1 WHERE STOCode = `@TOCode`;
  SELECT CAST(CONCAT(ChallanYear, STOCode, LPAD(LastDepositNo, 7, '0')) AS SIGNED) INTO `@DepositNo`
  FROM Challan_Details WHERE STOCode = `@TOCode`;
  INSERT INTO DepositMaster (DepositNo, RemittersName, Deposit_Type, DepositDate, DepositAmount, BankChallanNumber, DPCode,
    RefAuthority, DepositPlace, Purpose, TOCode)
  VALUES (`@DepositNo`, `@remittersname`, `@deposit_type`, STR_TO_DATE(`@depositdate`, '%d/%m/%Y'), `@depositamount`,
    `@bankchallannumber`, `@Dpcode`, `@RefAuthority`, `@DepositPlace`, `@purpose`, `@TOCode`);
END //
DELIMITER ;
