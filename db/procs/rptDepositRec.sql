DROP PROCEDURE IF EXISTS rptDepositRec;
DELIMITER //
CREATE PROCEDURE rptDepositRec()
BEGIN
  -- Payments (P1) out of and receipts (R1/R2) into the deposit heads (84xx), by DP code and DO.
  SELECT * FROM (
    SELECT P1.DPCode AS DPcode, P1.DOCode AS DoCode, P1.NPay AS Payment, CAST(0 AS SIGNED) AS Receipt, DATE(P1.InputDate) AS `Date`,
      SUBSTRING(P1.TokenNo, 9) AS Pvcr, IFNULL(P1.chequeno, '') AS Chqno, '' AS Rvcr, IFNULL(P1.Remarks, '') AS Name, P1.InputDate AS d
    FROM P1 WHERE LEFT(P1.DPCode, 2) = '84'
    UNION ALL
    SELECT R2.DPCode, IFNULL(R1.DOCode, ''), CAST(0 AS SIGNED), R2.Amount, DATE(R1.InputDate), '', '', SUBSTRING(R1.ChallanNo, 9), IFNULL(R1.Remitter, ''), R1.InputDate
    FROM R1 JOIN R2 ON R2.ChallanNo = R1.ChallanNo WHERE LEFT(R2.DPCode, 2) = '84'
  ) t ORDER BY LEFT(DPcode, 11), DoCode, d;
END //
DELIMITER ;
