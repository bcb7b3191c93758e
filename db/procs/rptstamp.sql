DROP PROCEDURE IF EXISTS rptstamp;
DELIMITER //
CREATE PROCEDURE rptstamp(IN `@dpcode` VARCHAR(15), IN `@fromdate` VARCHAR(10), IN `@todate` VARCHAR(10))
BEGIN
  -- Challans of the period on the DP code: gross, and the stamp discount (R3) deducted from it.
  SELECT R1.`date`, R1.ChallanNo AS TokenNo, IFNULL(R1.Remitter, '') AS name, R2.Amount AS gross,
    CAST(IFNULL((SELECT SUM(R3.Amount) FROM R3 WHERE R3.ChallanNo = R1.ChallanNo), 0) AS SIGNED) AS deduction
  FROM R1 JOIN R2 ON R2.ChallanNo = R1.ChallanNo
  WHERE R2.DPCode = `@dpcode` AND R1.`date` BETWEEN STR_TO_DATE(`@fromdate`, '%d/%m/%Y') AND STR_TO_DATE(`@todate`, '%d/%m/%Y')
  ORDER BY R1.`date`, R1.ChallanNo;
END //
DELIMITER ;
