DROP PROCEDURE IF EXISTS CountNoofChequesforPrintNew;
DELIMITER //
CREATE PROCEDURE CountNoofChequesforPrintNew(`@TOCode` VARCHAR(4))
BEGIN
  SET @__ret = (SELECT COUNT(*) FROM ChequeInd i JOIN CounterStage c ON c.TokenNo = i.TokenNo AND c.BillStatus = 12
      WHERE i.TOCode = `@TOCode` AND i.ChequeType <> 'd' AND i.ChequeNo IS NULL)
    + (SELECT COUNT(*) FROM ChequeDO WHERE TOCode = `@TOCode` AND ChequeNo IS NULL);
END //
DELIMITER ;
