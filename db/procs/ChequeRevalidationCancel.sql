DROP PROCEDURE IF EXISTS ChequeRevalidationCancel;
DELIMITER //
CREATE PROCEDURE ChequeRevalidationCancel(`@TokenNo` BIGINT)
BEGIN
  DELETE FROM ChequeRevalidation WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
