DROP PROCEDURE IF EXISTS GetAllRefP3;
DELIMITER //
CREATE PROCEDURE GetAllRefP3()
BEGIN
  -- The text is "<display code>-<subject>": the controls match on its first two characters and
  -- read the subject after the '-'.
  SELECT DPCode, CONCAT(IFNULL(SubDisp, ''), '-', IFNULL(Subject, '')) AS Subject
  FROM RefP3 ORDER BY `Order`, Code;
END //
DELIMITER ;
