DROP PROCEDURE IF EXISTS RefundsReceiptsRows;
DELIMITER //
CREATE PROCEDURE RefundsReceiptsRows(IN c BIGINT, IN x LONGTEXT, IN s LONGTEXT)
BEGIN
  -- RefundsReceiptsIns/Upt: a receipt challan's break-up rows (R2) and stamp deduction rows (R3, under the r3root's MH)
  DECLARE i INT DEFAULT 1;
  WHILE i <= ExtractValue(x, 'count(/root/*/*)') DO
    INSERT INTO R2 (ChallanNo, SlNo, DPCode, Amount, Remarks) VALUES (c, i,
      ExtractValue(x, CONCAT('/root/*/*[', i, ']/Code')), ExtractValue(x, CONCAT('/root/*/*[', i, ']/Amount')),
      ExtractValue(x, CONCAT('/root/*/*[', i, ']/Remarks')));
    SET i = i + 1;
  END WHILE;
  SET i = 1;
  WHILE i <= ExtractValue(s, 'count(/r3root/*/*)') DO
    INSERT INTO R3 (ChallanNo, SlNo, MHCode, DPCode, Amount) VALUES (c, i, ExtractValue(s, '/r3root/@mhcode'),
      ExtractValue(s, CONCAT('/r3root/*/*[', i, ']/Code')), ExtractValue(s, CONCAT('/r3root/*/*[', i, ']/Amount')));
    SET i = i + 1;
  END WHILE;
END //
DELIMITER ;
