DROP PROCEDURE IF EXISTS Input2Certtify;
DELIMITER //
CREATE PROCEDURE Input2Certtify(IN `@date1` DATETIME, IN `@Stocode` VARCHAR(4))
BEGIN
  -- Challans of the day: cash, cash recovery, departmental, CR departmental, deposit cash, deposit departmental.
  SELECT CAST(IFNULL(SUM(Nature <> 'C' AND PaymentType <> 'D' AND LEFT(DPCode, 1) <> '8'), 0) AS SIGNED) AS cch,
    CAST(IFNULL(SUM(Nature = 'C' AND PaymentType <> 'D'), 0) AS SIGNED) AS cch1,
    CAST(IFNULL(SUM(Nature <> 'C' AND PaymentType = 'D' AND LEFT(DPCode, 1) <> '8'), 0) AS SIGNED) AS dch,
    CAST(IFNULL(SUM(Nature = 'C' AND PaymentType = 'D'), 0) AS SIGNED) AS dch1,
    CAST(IFNULL(SUM(Nature <> 'C' AND PaymentType <> 'D' AND LEFT(DPCode, 1) = '8'), 0) AS SIGNED) AS depch,
    CAST(IFNULL(SUM(Nature <> 'C' AND PaymentType = 'D' AND LEFT(DPCode, 1) = '8'), 0) AS SIGNED) AS ddepch
  FROM R1 WHERE DATE(InputDate) = DATE(`@date1`) AND (`@Stocode` = '9999' OR SUBSTRING(ChallanNo, 5, 4) = `@Stocode`);
END //
DELIMITER ;
