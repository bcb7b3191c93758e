DROP PROCEDURE IF EXISTS GetR1AmtforConsAbstract;
DELIMITER //
CREATE PROCEDURE GetR1AmtforConsAbstract()
BEGIN
  -- Challans (R1) by major head: gross, deduction and number of challans.
  SELECT LEFT(DPCode, 4) AS mhcode, CAST(SUM(GPay) AS SIGNED) AS gpay, CAST(SUM(IFNULL(Deduction, 0)) AS SIGNED) AS deduction,
    CAST(COUNT(*) AS SIGNED) AS noofvouchers
  FROM R1 WHERE IFNULL(AMSign, '') = '' GROUP BY 1 ORDER BY 1;
END //
DELIMITER ;
