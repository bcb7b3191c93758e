DROP PROCEDURE IF EXISTS GetCodep3;
DELIMITER //
CREATE PROCEDURE GetCodep3()
BEGIN
  -- the 3-character line codes of the P2 report (characters 12-14 of a DP code)
  CALL GetCodep2();
END //
DELIMITER ;
