DROP PROCEDURE IF EXISTS GetDPCode4Depr;
DELIMITER //
CREATE PROCEDURE GetDPCode4Depr()
BEGIN
  -- heads of account (first 11 characters of a DP code)
  CALL GetDPCode1();
END //
DELIMITER ;
