DROP PROCEDURE IF EXISTS GetBillStatusByDate;
DELIMITER //
CREATE PROCEDURE GetBillStatusByDate(`@Transdate` DATETIME, `@TOCode` VARCHAR(4))
BEGIN
  -- bills presented on the day, with their present status
  SELECT c.TokenNo, c.DOCode, c.BillType, c.BillAmount, c.BillStatus AS BillStatusId, IFNULL(s.BillStatusDesc, c.BillStatus) AS BillStatusDesc
  FROM CounterStage c LEFT JOIN BillStatusMas s ON s.BillStatus = c.BillStatus
  WHERE c.TOCode = `@TOCode` AND DATE(c.PresentedDate) = DATE(`@Transdate`)
  ORDER BY c.TokenNo;
END //
DELIMITER ;
