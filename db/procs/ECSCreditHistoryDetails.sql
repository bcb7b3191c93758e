DROP PROCEDURE IF EXISTS ECSCreditHistoryDetails;
DELIMITER //
CREATE PROCEDURE ECSCreditHistoryDetails(IN `@FromDate` DATETIME, IN `@ToDate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- The settlement-date changes of the office's credited ECS batches made in the period (ECSCreditHistoryINS).
  SELECT h.ECSBatch, h.OldDate, h.NewDate, h.Reason, h.UserId, DATE_FORMAT(h.ChangedOn, '%d/%m/%Y %H:%i') AS ChangedOn
  FROM ECSCreditHistory h JOIN ECSCreditDetails d ON d.ECSBatch = h.ECSBatch AND d.TOCode = `@TOCode`
  WHERE DATE(h.ChangedOn) BETWEEN DATE(`@FromDate`) AND DATE(`@ToDate`)
  ORDER BY h.ChangedOn;
END //
DELIMITER ;
