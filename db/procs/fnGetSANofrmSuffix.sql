DROP PROCEDURE IF EXISTS fnGetSANofrmSuffix;
DELIMITER //
CREATE PROCEDURE fnGetSANofrmSuffix(IN `@TokenNo` BIGINT)
BEGIN
  -- Sub-account number kept for the token (CN), returned as the procedure's value; '' when none.
  SET @__ret = IFNULL((SELECT SANo FROM CN WHERE TokenNo = `@TokenNo`), '');
END //
DELIMITER ;
