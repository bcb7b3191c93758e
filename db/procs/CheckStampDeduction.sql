DROP PROCEDURE IF EXISTS CheckStampDeduction;
DELIMITER //
CREATE PROCEDURE CheckStampDeduction()
BEGIN
  -- 15-character DP codes that can be deducted as stamps from a departmental receipt (StampDeductions takes 15).
  SELECT DPCode FROM StampDeduction ORDER BY DPCode;
END //
DELIMITER ;
