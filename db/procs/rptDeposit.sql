DROP PROCEDURE IF EXISTS rptDeposit;
DELIMITER //
CREATE PROCEDURE rptDeposit(IN `@dateTr` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Bills keyed on the day that pay out of a deposit head (84xx).
  SELECT P1.DPCode, IFNULL((SELECT LEFT(`DESC`, 20) FROM BudSub b WHERE b.MHCODE = LEFT(P1.DPCode, 11)), '') AS subject, P1.NPay AS Amount, P1.TokenNo,
    IFNULL((SELECT DODESC FROM DdoMas d WHERE d.DOCODE = P1.DOCode AND d.TOCode = SUBSTRING(P1.TokenNo, 5, 4)), '') AS Dodesc, P1.DOCode AS DoCode,
    IFNULL(P1.Remarks, '') AS Remarks, IFNULL(P1.CVno, '') AS Cvno, IFNULL(P1.PaymentType, '') AS PaymentType
  FROM P1 WHERE LEFT(P1.DPCode, 2) = '84' AND DATE(P1.InputDate) = DATE(`@dateTr`) AND (`@TOCode` = '9999' OR SUBSTRING(P1.TokenNo, 5, 4) = `@TOCode`)
  ORDER BY P1.DPCode, P1.TokenNo;
END //
DELIMITER ;
