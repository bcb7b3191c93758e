DROP PROCEDURE IF EXISTS GetDPCode4P4;
DELIMITER //
CREATE PROCEDURE GetDPCode4P4()
BEGIN
  -- heads of account (first 11 characters of a DP code)
  CALL GetDPCode1();
END //
DELIMITER ;
