DROP PROCEDURE IF EXISTS InsertRecordinAATable;
DELIMITER //
CREATE PROCEDURE InsertRecordinAATable(IN `@Type` CHAR(8), IN `@TableName` VARCHAR(20), IN `@PK` BIGINT,
  IN `@FieldName` VARCHAR(150), IN `@OldValue` VARCHAR(120), IN `@NewValue` VARCHAR(380), IN `@UpdateDate` DATETIME,
  IN `@UserName` VARCHAR(100))
BEGIN
  -- Audit trail of a change to a keyed record.
  CALL InsertRecordinAATable_R1(`@Type`, `@TableName`, `@PK`, `@FieldName`, `@OldValue`, `@NewValue`, `@UpdateDate`, `@UserName`);
END //
DELIMITER ;
