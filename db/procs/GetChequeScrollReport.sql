DROP PROCEDURE IF EXISTS GetChequeScrollReport;
DELIMITER //
CREATE PROCEDURE GetChequeScrollReport(IN `@Transdate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Cheque and other-pension payments of the day, by token.
  SELECT TokenNo AS tokenno, DOCode, DPCode, NPay AS Amount, Remarks FROM P1
  WHERE `date` = DATE(`@Transdate`) AND Nature IN ('Q', 'S') AND SUBSTRING(TokenNo, 5, 4) = `@TOCode`
  ORDER BY TokenNo;
END //
DELIMITER ;
