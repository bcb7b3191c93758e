DROP PROCEDURE IF EXISTS CRDetailsRows;
DELIMITER //
CREATE PROCEDURE CRDetailsRows(IN c BIGINT, IN x LONGTEXT)
BEGIN
  -- CRDetailsInputIns/Upt, AMCRDetailsInputIns: a CR challan's break-up rows (NewDataSet) as its R4 rows
  DECLARE i INT DEFAULT 1;
  WHILE i <= ExtractValue(x, 'count(/root/NewDataSet/*)') DO
    INSERT INTO R4 (ChallanNo, SlNo, DPCode, Amount, Remarks) VALUES (c, i,
      ExtractValue(x, CONCAT('/root/NewDataSet/*[', i, ']/Code')), ExtractValue(x, CONCAT('/root/NewDataSet/*[', i, ']/Amount')),
      ExtractValue(x, CONCAT('/root/NewDataSet/*[', i, ']/Remarks')));
    SET i = i + 1;
  END WHILE;
END //
DELIMITER ;
