DROP PROCEDURE IF EXISTS IssuedChequeDetails;
DELIMITER //
CREATE PROCEDURE IssuedChequeDetails(`@ChequeNo` VARCHAR(10), `@TokenNo` BIGINT)
BEGIN
  SELECT DATE_FORMAT(MIN(ChequeDate), '%d/%m/%Y') AS ChequeDate, SUM(Amount) AS Amount, MIN(ChqDeliveredTo) AS ChqDeliveredTo
  FROM ChequeInd WHERE ChequeNo = `@ChequeNo` AND TokenNo = `@TokenNo`
  HAVING COUNT(*) > 0;
END //
DELIMITER ;
