DROP PROCEDURE IF EXISTS rptRbd;
DELIMITER //
CREATE PROCEDURE rptRbd(IN `@fromdate` VARCHAR(10), IN `@todate` VARCHAR(10), IN `@TOCode` VARCHAR(4))
BEGIN
  -- Per day of the period: vouchers and their net payments (P1), challans and their receipts (R1).
  SELECT DATE_FORMAT(d, '%d/%m/%Y') AS `Date`, CAST(SUM(p) AS SIGNED) AS cash_P, CAST(SUM(vr) AS SIGNED) AS cash_VR, CAST(SUM(r) AS SIGNED) AS cash_R, CAST(SUM(chl) AS SIGNED) AS cash_chl
  FROM (
    SELECT DATE(InputDate) AS d, IFNULL(NPay, 0) AS p, 1 AS vr, 0 AS r, 0 AS chl FROM P1
    WHERE DATE(InputDate) BETWEEN STR_TO_DATE(`@fromdate`, '%m/%d/%Y') AND STR_TO_DATE(`@todate`, '%m/%d/%Y') AND (`@TOCode` = '9999' OR SUBSTRING(TokenNo, 5, 4) = `@TOCode`)
    UNION ALL
    SELECT DATE(InputDate), 0, 0, IFNULL(NPay, 0), 1 FROM R1
    WHERE DATE(InputDate) BETWEEN STR_TO_DATE(`@fromdate`, '%m/%d/%Y') AND STR_TO_DATE(`@todate`, '%m/%d/%Y') AND (`@TOCode` = '9999' OR SUBSTRING(ChallanNo, 5, 4) = `@TOCode`)
  ) t GROUP BY d ORDER BY d;
END //
DELIMITER ;
