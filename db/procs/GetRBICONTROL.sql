DROP PROCEDURE IF EXISTS GetRBICONTROL;
DELIMITER //
CREATE PROCEDURE GetRBICONTROL(IN `@TOCode` VARCHAR(4))
BEGIN
  -- The ACH header; maxamount, total and setdate are filled in by the page.
  SELECT IFSC, user_no, user_name, tapeno, ledgerno, spon_bbcod, useractno, CAST(0 AS SIGNED) AS maxamount, CAST(0 AS SIGNED) AS total,
    CAST('' AS CHAR(8)) AS setdate
  FROM RBICONTROL WHERE TOCode = `@TOCode`;
END //
DELIMITER ;
