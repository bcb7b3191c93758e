DROP PROCEDURE IF EXISTS GetGroupDpcode;
DELIMITER //
CREATE PROCEDURE GetGroupDpcode(IN `@Code` VARCHAR(2))
BEGIN
  -- The pension (101) head paid to the category's pensioners.
  SELECT MIN(d.DPCode) FROM P2 d JOIN PensionBr b ON b.TokenNo = d.TokenNo WHERE b.Category = `@Code` AND SUBSTRING(d.DPCode, 7, 3) = '101';
END //
DELIMITER ;
