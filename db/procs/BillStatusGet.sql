DROP PROCEDURE IF EXISTS BillStatusGet;
DELIMITER //
CREATE PROCEDURE BillStatusGet(`@TokenNo` BIGINT)
BEGIN
  SELECT c.TokenNo, c.DOCode, c.DPCode, c.BillAmount, DATE_FORMAT(c.PresentedDate, '%d/%m/%Y') AS PresentedDate,
    IFNULL(s.BillStatusDesc, c.BillStatus) AS BillStatus,
    (SELECT MIN(i.ChqDeliveredTo) FROM ChequeInd i WHERE i.TokenNo = c.TokenNo) AS ChqDeliveredTo,
    (SELECT DATE_FORMAT(MIN(i.ChqDyDate), '%d/%m/%Y') FROM ChequeInd i WHERE i.TokenNo = c.TokenNo) AS ChqDyDate,
    t.BillDesc, c.CounterUserId AS ReceivedBy, NULL AS Auditor1, NULL AS Auditor2, NULL AS Auditor3,
    c.ChqPrintedBy, (SELECT MIN(i.ChqDeliveredBy) FROM ChequeInd i WHERE i.TokenNo = c.TokenNo) AS ChqDeliveredBy,
    b.NoofCheques, c.ReturnBy, DATE_FORMAT(c.ReturnDate, '%d/%m/%Y') AS ReturnDate, c.passeddate,
    (SELECT DATE_FORMAT(MIN(i.ChequeDate), '%d/%m/%Y') FROM ChequeInd i WHERE i.TokenNo = c.TokenNo) AS ChequeDate,
    CAST(c.BillStatus AS CHAR) AS BillStatusCode, NULL AS OverruleRemark, LOWER(c.BillMode) AS BillMode, c.ecs, c.ecsbatch, c.BillType
  FROM CounterStage c
  LEFT JOIN BillStatusMas s ON s.BillStatus = c.BillStatus
  LEFT JOIN BillTypeMas t ON t.BillType = c.BillType
  LEFT JOIN ChequeBr b ON b.TokenNo = c.TokenNo
  WHERE c.TokenNo = `@TokenNo`;
END //
DELIMITER ;
