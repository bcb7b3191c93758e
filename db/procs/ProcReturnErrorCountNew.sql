DROP PROCEDURE IF EXISTS ProcReturnErrorCountNew;
DELIMITER //
CREATE PROCEDURE ProcReturnErrorCountNew(IN `@txtDateTr` DATETIME, IN `@TODate` DATETIME, IN `@Stocode` VARCHAR(4))
BEGIN
  -- Bills keyed in the period whose figures do not agree.
  SELECT * FROM (
    SELECT TokenNo AS tokenno, 'Gross is not Deduction + Net' AS descr FROM P1
    WHERE DATE(InputDate) BETWEEN DATE(`@txtDateTr`) AND DATE(`@TODate`) AND (`@Stocode` = '9999' OR SUBSTRING(TokenNo, 5, 4) = `@Stocode`)
      AND IFNULL(GPay, 0) <> IFNULL(Deduction, 0) + IFNULL(NPay, 0)
    UNION ALL
    SELECT P1.TokenNo, 'Pay Breakup (P2) total differs from Gross' FROM P1
    WHERE DATE(P1.InputDate) BETWEEN DATE(`@txtDateTr`) AND DATE(`@TODate`) AND (`@Stocode` = '9999' OR SUBSTRING(P1.TokenNo, 5, 4) = `@Stocode`)
      AND P1.Nature NOT IN ('Q', 'S') AND IFNULL(P1.GPay, 0) <> IFNULL((SELECT SUM(Amt) FROM P2 WHERE P2.TokenNo = P1.TokenNo), 0)
    UNION ALL
    SELECT P1.TokenNo, 'Deductions (P3) total differs from Deduction' FROM P1
    WHERE DATE(P1.InputDate) BETWEEN DATE(`@txtDateTr`) AND DATE(`@TODate`) AND (`@Stocode` = '9999' OR SUBSTRING(P1.TokenNo, 5, 4) = `@Stocode`)
      AND IFNULL(P1.Deduction, 0) <> IFNULL((SELECT SUM(Amt) FROM P3 WHERE P3.TokenNo = P1.TokenNo), 0)
  ) t ORDER BY tokenno;
END //
DELIMITER ;
