DROP PROCEDURE IF EXISTS CheckBillStatus4InputVerify;
DELIMITER //
CREATE PROCEDURE CheckBillStatus4InputVerify(IN `@TokenNo` BIGINT, IN `@userTypeId` TINYINT, IN `@userId` VARCHAR(20), IN `@status` VARCHAR(1))
BEGIN
  -- A keyed token ("v": nature, input date, bill type) or a keyed challan (its nature).
  IF `@status` = 'v' THEN
    SELECT p.Nature, p.InputDate, c.BillType FROM P1 p LEFT JOIN CounterStage c ON c.TokenNo = p.TokenNo
    WHERE p.TokenNo = `@TokenNo` AND p.InputDate IS NOT NULL;
  ELSE
    SELECT Nature AS nature, InputDate FROM R1 WHERE ChallanNo = `@TokenNo` AND InputDate IS NOT NULL;
  END IF;
END //
DELIMITER ;
