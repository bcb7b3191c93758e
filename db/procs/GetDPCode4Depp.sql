DROP PROCEDURE IF EXISTS GetDPCode4Depp;
DELIMITER //
CREATE PROCEDURE GetDPCode4Depp()
BEGIN
  -- heads of account (first 11 characters of a DP code)
  CALL GetDPCode1();
END //
DELIMITER ;
