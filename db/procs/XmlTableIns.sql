DROP PROCEDURE IF EXISTS XmlTableIns;
DELIMITER //
CREATE PROCEDURE XmlTableIns(`@xmlData` LONGTEXT, `@table` VARCHAR(15))
BEGIN
  -- inserts every <Table> record of an office data file into the table it names ("cs" and "counterstage" are
  -- CounterStage, "p1am" etc. the amendments of P1 etc.); elements are matched to columns by name, any case
  DECLARE done INT DEFAULT 0;
  DECLARE c, t, e VARCHAR(64);
  DECLARE cols, vals TEXT DEFAULT '';
  DECLARE n, i INT;
  DECLARE cur CURSOR FOR SELECT COLUMN_NAME, DATA_TYPE FROM information_schema.COLUMNS
    WHERE TABLE_SCHEMA = DATABASE() AND LOWER(TABLE_NAME) = LOWER(@tbl) ORDER BY ORDINAL_POSITION;
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
  SET @tbl = CASE WHEN LOWER(`@table`) IN ('cs', 'counterstage') THEN 'CounterStage'
    WHEN LENGTH(`@table`) = 4 AND RIGHT(`@table`, 2) = 'am' THEN LEFT(`@table`, 2) ELSE `@table` END;
  SET @xd = `@xmlData`;
  OPEN cur;
  cl: LOOP
    FETCH cur INTO c, t;
    IF done THEN LEAVE cl; END IF;
    SET e = CASE LOWER(c) WHEN 'date' THEN 'date1' WHEN 'subaccountno' THEN 'sano' ELSE c END;
    IF ExtractValue(@xd, CONCAT('count(//Table/', e, ')')) = 0 THEN SET e = CONCAT(LEFT(e, 2), LOWER(SUBSTRING(e, 3))); END IF;
    IF ExtractValue(@xd, CONCAT('count(//Table/', e, ')')) = 0 THEN SET e = LOWER(e); END IF;
    IF ExtractValue(@xd, CONCAT('count(//Table/', e, ')')) = 0 AND LOWER(c) = 'paymenttype' THEN SET e = 'paymentType'; END IF;
    IF ExtractValue(@xd, CONCAT('count(//Table/', e, ')')) = 0 AND LOWER(c) = 'lcode' THEN SET e = 'Lcode'; END IF;
    IF ExtractValue(@xd, CONCAT('count(//Table/', e, ')')) > 0 THEN
      SET cols = CONCAT(cols, IF(cols = '', '', ','), '`', c, '`');
      SET @v = CONCAT('NULLIF(ExtractValue(@r, ''/Table/', e, '''), '''')');
      IF t IN ('date', 'datetime') THEN
        SET @v = CONCAT('COALESCE(STR_TO_DATE(', @v, ', ''%m/%d/%Y %H:%i:%s''), STR_TO_DATE(', @v, ', ''%m/%d/%Y''), LEFT(', @v, ', 19))');
      END IF;
      SET vals = CONCAT(vals, IF(vals = '', '', ','), @v);
    END IF;
  END LOOP;
  CLOSE cur;
  SET n = ExtractValue(@xd, 'count(//Table)');
  IF cols <> '' AND n > 0 THEN
    SET @s = CONCAT('INSERT INTO ', @tbl, ' (', cols, ') VALUES (', vals, ')');
    PREPARE st FROM @s;
    SET i = 1;
    WHILE i <= n DO
      SET @r = CONCAT('<Table>', SUBSTRING_INDEX(SUBSTRING_INDEX(@xd, '</Table>', i), '<Table>', -1), '</Table>');
      EXECUTE st;
      SET i = i + 1;
    END WHILE;
    DEALLOCATE PREPARE st;
  END IF;
END //
DELIMITER ;
