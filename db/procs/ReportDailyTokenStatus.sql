DROP PROCEDURE IF EXISTS ReportDailyTokenStatus;
DELIMITER //
CREATE PROCEDURE ReportDailyTokenStatus(`@date` DATE)
BEGIN
  SELECT c.TokenNo, c.DOCode, c.DPCode AS HeadOfAccount, c.BillAmount AS Amount, c.ecs AS Ecs,
    IFNULL(s.BillStatusDesc, c.BillStatus) AS StatusOfBill
  FROM CounterStage c LEFT JOIN BillStatusMas s ON s.BillStatus = c.BillStatus
  WHERE DATE(c.PresentedDate) = `@date`
  ORDER BY c.TokenNo;
END //
DELIMITER ;
