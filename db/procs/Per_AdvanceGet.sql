DROP PROCEDURE IF EXISTS Per_AdvanceGet;
DELIMITER //
CREATE PROCEDURE Per_AdvanceGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT TokenNo, SanctionOrderNo, SanctionDate, Article99, WorkCode FROM Per_AdvanceBr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
