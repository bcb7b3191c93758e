DROP PROCEDURE IF EXISTS rptRDeposit;
DELIMITER //
CREATE PROCEDURE rptRDeposit(IN `@dateTr` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Challans keyed on the day into a deposit head (84xx).
  SELECT R2.DPCode, IFNULL((SELECT LEFT(`DESC`, 20) FROM BudSub b WHERE b.MHCODE = LEFT(R2.DPCode, 11)), '') AS subject, R2.Amount, R1.ChallanNo,
    IFNULL(R1.DepositNo, '') AS Cvno, IFNULL(R1.DOCode, '') AS DoCode,
    IFNULL((SELECT DODESC FROM DdoMas d WHERE d.DOCODE = R1.DOCode AND d.TOCode = R1.TOCode), IFNULL(R1.Remitter, '')) AS Dodesc,
    IFNULL(R2.Remarks, '') AS Remarks, IFNULL(R1.PaymentType, '') AS Type
  FROM R1 JOIN R2 ON R2.ChallanNo = R1.ChallanNo
  WHERE LEFT(R2.DPCode, 2) = '84' AND DATE(R1.InputDate) = DATE(`@dateTr`) AND (`@TOCode` = '9999' OR SUBSTRING(R1.ChallanNo, 5, 4) = `@TOCode`)
  ORDER BY R2.DPCode, R1.ChallanNo;
END //
DELIMITER ;
