DROP PROCEDURE IF EXISTS CreateTableFromXML;
DELIMITER //
CREATE PROCEDURE CreateTableFromXML(`@xmlData` LONGTEXT, `@TOCode` VARCHAR(4), `@BankCode` VARCHAR(11))
BEGIN
  -- one scroll row per <data> element of the bank's file (all banks, or the one chosen)
  DECLARE n INT DEFAULT CAST(ExtractValue(`@xmlData`, 'count(//data)') AS SIGNED);
  DECLARE i INT DEFAULT 1;
  WHILE i <= n DO
    IF `@BankCode` = 'ALL' OR ExtractValue(`@xmlData`, CONCAT('//data[', i, ']/bncd')) = `@BankCode` THEN
      INSERT INTO EScroll (TOCode, BankCode, ChallanSlNo, ScrollDate, DDOCode, DPCode, DeptCode, Amount, Remitter)
      VALUES (`@TOCode`, ExtractValue(`@xmlData`, CONCAT('//data[', i, ']/bncd')), ExtractValue(`@xmlData`, CONCAT('//data[', i, ']/cslno')),
        ExtractValue(`@xmlData`, CONCAT('//data[', i, ']/scdt')), ExtractValue(`@xmlData`, CONCAT('//data[', i, ']/ddcd')),
        ExtractValue(`@xmlData`, CONCAT('//data[', i, ']/dpcd')), ExtractValue(`@xmlData`, CONCAT('//data[', i, ']/deptcd')),
        NULLIF(ExtractValue(`@xmlData`, CONCAT('//data[', i, ']/amnt')), ''), ExtractValue(`@xmlData`, CONCAT('//data[', i, ']/napt')));
    END IF;
    SET i = i + 1;
  END WHILE;
END //
DELIMITER ;
