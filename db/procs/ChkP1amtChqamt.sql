DROP PROCEDURE IF EXISTS ChkP1amtChqamt;
DELIMITER //
CREATE PROCEDURE ChkP1amtChqamt(IN `@dateTr` DATETIME, IN `@TODate` DATETIME, IN `@Stocode` VARCHAR(4))
BEGIN
  -- Cheque bills of the period whose net pay differs from their cheques.
  SELECT P1.TokenNo AS tokenno, P1.NPay AS p1pay, CAST(IFNULL(SUM(c.Amount), 0) AS SIGNED) AS chqamount
  FROM P1 LEFT JOIN ChequeInd c ON c.TokenNo = P1.TokenNo
  WHERE DATE(P1.InputDate) BETWEEN DATE(`@dateTr`) AND DATE(`@TODate`) AND (`@Stocode` = '9999' OR SUBSTRING(P1.TokenNo, 5, 4) = `@Stocode`)
    AND P1.Nature = 'Q'
  GROUP BY P1.TokenNo, P1.NPay HAVING IFNULL(SUM(c.Amount), 0) <> P1.NPay ORDER BY P1.TokenNo;
END //
DELIMITER ;
