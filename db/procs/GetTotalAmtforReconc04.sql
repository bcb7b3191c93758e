DROP PROCEDURE IF EXISTS GetTotalAmtforReconc04;
DELIMITER //
CREATE PROCEDURE GetTotalAmtforReconc04(IN `@sano` VARCHAR(3), IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- Total of the pay heads (P2) of the period's ordinary bills of the sub-account, as in the treasury account.
  CALL GetTotalAmountforReconc(`@sano`, `@Fromdate`, `@Todate`, `@TOCode`);
END //
DELIMITER ;
