DROP PROCEDURE IF EXISTS GetDataforStampAccount;
DELIMITER //
CREATE PROCEDURE GetDataforStampAccount(IN `@SANo` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Stamp discounts (R3, major head 0030) of the period's challans of the sub-account.
  SELECT r.ChallanNo, DATE_FORMAT(r.`date`, '%d/%m/%Y') AS Date1, r.TOCode AS STOCode, d.Amount AS amt, d.DPCode AS r3dpcode
  FROM R3 d JOIN R1 r ON r.ChallanNo = d.ChallanNo
  WHERE r.TOCode = `@TOCode` AND IFNULL(NULLIF(r.SANo, ''), r.SubAccountNo) = `@SANo` AND r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`) AND LEFT(d.DPCode, 4) = '0030'
  ORDER BY r.TOCode, d.DPCode, r.ChallanNo;
END //
DELIMITER ;
