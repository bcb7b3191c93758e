DROP PROCEDURE IF EXISTS AMInputDelete;
DELIMITER //
CREATE PROCEDURE AMInputDelete(IN `@ChallanNo` BIGINT)
BEGIN
  -- Deletes the AM token (the code passes the token number).
  DELETE FROM P2 WHERE TokenNo = `@ChallanNo` AND EXISTS (SELECT 1 FROM P1 WHERE TokenNo = `@ChallanNo` AND IFNULL(AMSign, '') <> '');
  DELETE FROM P3 WHERE TokenNo = `@ChallanNo` AND EXISTS (SELECT 1 FROM P1 WHERE TokenNo = `@ChallanNo` AND IFNULL(AMSign, '') <> '');
  DELETE FROM P4 WHERE TokenNo = `@ChallanNo` AND EXISTS (SELECT 1 FROM P1 WHERE TokenNo = `@ChallanNo` AND IFNULL(AMSign, '') <> '');
  DELETE FROM CN WHERE TokenNo = `@ChallanNo` AND EXISTS (SELECT 1 FROM P1 WHERE TokenNo = `@ChallanNo` AND IFNULL(AMSign, '') <> '');
  DELETE FROM P1 WHERE TokenNo = `@ChallanNo` AND IFNULL(AMSign, '') <> '';
END //
DELIMITER ;
