DROP PROCEDURE IF EXISTS MiscGet;
DELIMITER //
CREATE PROCEDURE MiscGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT GpfNo, GpfSuffix, FromDate, ToDate, EName, Article99 FROM MiscBr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
