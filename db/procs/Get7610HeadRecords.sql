DROP PROCEDURE IF EXISTS Get7610HeadRecords;
DELIMITER //
CREATE PROCEDURE Get7610HeadRecords(IN `@type` VARCHAR(1))
BEGIN
  -- The loan heads of 7610 in order, for the payments (P) and the receipts (R) report alike.
  SELECT h.ord, h.`DESC` AS descr FROM (SELECT MHCODE, `DESC`, ROW_NUMBER() OVER (ORDER BY MHCODE) AS ord FROM BudSub WHERE MHCODE LIKE '7610%') h ORDER BY h.ord;
END //
DELIMITER ;
