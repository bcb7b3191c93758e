DROP PROCEDURE IF EXISTS InsertRecordinAATable_R1;
DELIMITER //
CREATE PROCEDURE InsertRecordinAATable_R1(IN `@Type` CHAR(8), IN `@TableName` VARCHAR(20), IN `@PK` BIGINT,
  IN `@FieldName` VARCHAR(150), IN `@OldValue` VARCHAR(120), IN `@NewValue` VARCHAR(380), IN `@UpdateDate` DATETIME,
  IN `@UserName` VARCHAR(100))
BEGIN
  INSERT INTO AATable (Type, TableName, PK, FieldName, OldValue, NewValue, UpdateDate, UserName)
  VALUES (LEFT(`@Type`, 1), `@TableName`, `@PK`, `@FieldName`, `@OldValue`, `@NewValue`, `@UpdateDate`, `@UserName`);
END //
DELIMITER ;
