DROP PROCEDURE IF EXISTS MovePassedBillObjections;
DELIMITER //
CREATE PROCEDURE MovePassedBillObjections(IN `@TokenNo` BIGINT)
BEGIN
  -- the objections of a passed bill go to the passed bills' record
  INSERT INTO PassedBillObjections (Pk, TokenNo, ObjectionContent, BillType, UserID, UserTypeId, Orders, AuditLevel, ObjectionDate)
  SELECT Pk, TokenNo, ObjectionContent, BillType, UserID, UserTypeId, Orders, AuditLevel, ObjectionDate FROM BillObjections WHERE TokenNo = `@TokenNo`;
  DELETE FROM BillObjections WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
