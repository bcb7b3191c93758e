DROP PROCEDURE IF EXISTS GetDPCode4Pen;
DELIMITER //
CREATE PROCEDURE GetDPCode4Pen()
BEGIN
  -- heads of account (first 11 characters of a DP code)
  CALL GetDPCode1();
END //
DELIMITER ;
