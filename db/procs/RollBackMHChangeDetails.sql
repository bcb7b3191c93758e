DROP PROCEDURE IF EXISTS RollBackMHChangeDetails;
DELIMITER //
CREATE PROCEDURE RollBackMHChangeDetails(IN `@TokenNo` BIGINT)
BEGIN
  -- The rejected change is dropped; the bill keeps its break-ups and heads.
  DELETE FROM TempP2 WHERE TokenNo = `@TokenNo`;
  DELETE FROM TempP3 WHERE TokenNo = `@TokenNo`;
  DELETE FROM tempP4 WHERE TokenNo = `@TokenNo`;
  DELETE FROM MHCodeChangeHistory WHERE TokenNo = `@TokenNo` AND IFNULL(ApprovedBy, '') = '';
END //
DELIMITER ;
