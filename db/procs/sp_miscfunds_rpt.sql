DROP PROCEDURE IF EXISTS sp_miscfunds_rpt;
DELIMITER //
CREATE PROCEDURE sp_miscfunds_rpt(IN `@LCODE` BIGINT)
BEGIN
  -- A bill's deductions that are not one of the fifteen fund heads.
  SELECT P3.DPCode, P3.Amt FROM P3 LEFT JOIN RefP3 r ON r.DPCode = P3.DPCode AND r.`Order` BETWEEN 1 AND 15 WHERE P3.TokenNo = `@LCODE` AND r.Code IS NULL;
END //
DELIMITER ;
