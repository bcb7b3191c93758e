DROP PROCEDURE IF EXISTS GetDPCode4P3;
DELIMITER //
CREATE PROCEDURE GetDPCode4P3()
BEGIN
  -- heads of account (first 11 characters of a DP code)
  CALL GetDPCode1();
END //
DELIMITER ;
