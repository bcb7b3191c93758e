DROP PROCEDURE IF EXISTS select_TADetails;
DELIMITER //
CREATE PROCEDURE select_TADetails(`@TokenNo` BIGINT)
BEGIN
  SELECT c.TokenNo, t.GPFNo AS GpfNo, t.GpfSuffix, DATE_FORMAT(c.PresentedDate, '%d/%m/%Y') AS `Date`, c.BillAmount AS Amount
  FROM CounterStage c JOIN TourAdvanceBr t ON t.TokenNo = c.TokenNo WHERE c.TokenNo = `@TokenNo`;
END //
DELIMITER ;
