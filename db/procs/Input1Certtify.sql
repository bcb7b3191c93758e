DROP PROCEDURE IF EXISTS Input1Certtify;
DELIMITER //
CREATE PROCEDURE Input1Certtify(IN `@date1` DATETIME, IN `@Stocode` VARCHAR(4))
BEGIN
  -- Vouchers of the day: cash, other pension (cash), departmental transfer, cheque departmental, cheque cash.
  SELECT CAST(IFNULL(SUM(Nature NOT IN ('Q', 'S', 'C', 'U') AND IFNULL(PaymentType, '') <> 'D'), 0) AS SIGNED) AS cvr,
    CAST(IFNULL(SUM(Nature = 'S'), 0) AS SIGNED) AS cvr1,
    CAST(IFNULL(SUM(Nature NOT IN ('Q', 'S', 'C', 'U') AND PaymentType = 'D'), 0) AS SIGNED) AS dvr,
    CAST(IFNULL(SUM(Nature = 'Q' AND PaymentType = 'D'), 0) AS SIGNED) AS qvr,
    CAST(IFNULL(SUM(Nature = 'Q' AND IFNULL(PaymentType, '') <> 'D'), 0) AS SIGNED) AS qvr2
  FROM P1 WHERE DATE(InputDate) = DATE(`@date1`) AND (`@Stocode` = '9999' OR SUBSTRING(TokenNo, 5, 4) = `@Stocode`);
END //
DELIMITER ;
