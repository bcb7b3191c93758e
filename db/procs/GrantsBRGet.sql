DROP PROCEDURE IF EXISTS GrantsBRGet;
DELIMITER //
CREATE PROCEDURE GrantsBRGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT TokenNo, SanctionOrder, SanctionDate, Grossamt, Deductionamt, Totalamt, drawamt, balance FROM GrantsBr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
