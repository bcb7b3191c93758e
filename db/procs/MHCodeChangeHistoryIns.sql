DROP PROCEDURE IF EXISTS MHCodeChangeHistoryIns;
DELIMITER //
CREATE PROCEDURE MHCodeChangeHistoryIns(IN `@xmlData4P1` LONGTEXT, IN `@TokenNo` BIGINT, IN `@DOCode` VARCHAR(5), IN `@DPCode` VARCHAR(15),
  IN `@BillType` VARCHAR(6), IN `@BillAmount` BIGINT, IN `@ChangedBy` VARCHAR(15), IN `@ApprovedBy` VARCHAR(15))
BEGIN
  -- a change not yet approved is replaced by the new one: its break-ups follow in TempP2, TempP3 and tempP4
  CALL RollBackMHChangeDetails(`@TokenNo`);
  INSERT INTO MHCodeChangeHistory (TokenNo, DOCode, DPCode, BillType, BillAmount, P1Xml, ChangedBy, ChangedOn, ApprovedBy)
  VALUES (`@TokenNo`, `@DOCode`, `@DPCode`, `@BillType`, `@BillAmount`, `@xmlData4P1`, `@ChangedBy`, NOW(), `@ApprovedBy`);
END //
DELIMITER ;
