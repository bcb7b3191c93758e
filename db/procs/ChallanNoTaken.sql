DROP PROCEDURE IF EXISTS ChallanNoTaken;
DELIMITER //
CREATE PROCEDURE ChallanNoTaken(IN c BIGINT)
BEGIN
  -- a challan's insert: its serial is the office's last challan number now
  UPDATE Challan_Details SET LastChallanNo = GREATEST(IFNULL(LastChallanNo, 0), c MOD 1000000000)
  WHERE STOCode = SUBSTRING(c, 5, 4);
END //
DELIMITER ;
