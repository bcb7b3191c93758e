DROP PROCEDURE IF EXISTS GetMainAcctRecDeduct;
DELIMITER //
CREATE PROCEDURE GetMainAcctRecDeduct(IN `@Fromdate` DATETIME, IN `@Todate` DATETIME, IN `@MHcode` VARCHAR(4), IN `@Sno` VARCHAR(3), IN `@part` VARCHAR(3), IN `@TOCode` VARCHAR(4))
BEGIN
  -- Stamp deductions (R3) of the period's receipt challans of the sub-account under the major head and part.
  SELECT CAST(SUM(IF(r.AMSign = '-', -1, 1) * d.Amount) AS SIGNED) AS ded
  FROM R3 d JOIN R1 r ON r.ChallanNo = d.ChallanNo
  WHERE LEFT(r.DPCode, 4) = `@MHcode` AND IFNULL(r.SANo, '') = `@Sno` AND CASE WHEN LEFT(r.DPCode, 4) = '8000' THEN 2 WHEN LEFT(r.DPCode, 1) = '8' THEN 3 ELSE 1 END = `@part` AND r.TOCode = `@TOCode` AND r.`date` BETWEEN DATE(`@Fromdate`) AND DATE(`@Todate`);
END //
DELIMITER ;
