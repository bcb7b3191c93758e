DROP PROCEDURE IF EXISTS GetChitta;
DELIMITER //
CREATE PROCEDURE GetChitta(IN `@Fromdate` VARCHAR(10), IN `@Todate` VARCHAR(10))
BEGIN
  -- Receipts (R1/R2) of the period by major head and day, in the columns of the head's first six heads (A01-A06) and OTHER; stamp commission (R3) for 0030.
  SELECT LEFT(R2.DPCode, 4) AS mhcode, IFNULL((SELECT LEFT(`DESC`, 40) FROM BudSub b WHERE LEFT(b.MHCODE, 4) = LEFT(R2.DPCode, 4) ORDER BY b.MHCODE LIMIT 1), '') AS `desc`,
    R1.`date` AS `Date`,
    CAST(SUM(IF(h.rn = 1, R2.Amount, 0)) AS SIGNED) AS A01, CAST(SUM(IF(h.rn = 2, R2.Amount, 0)) AS SIGNED) AS A02,
    CAST(SUM(IF(h.rn = 3, R2.Amount, 0)) AS SIGNED) AS A03, CAST(SUM(IF(h.rn = 4, R2.Amount, 0)) AS SIGNED) AS A04,
    CAST(SUM(IF(h.rn = 5, R2.Amount, 0)) AS SIGNED) AS A05, CAST(SUM(IF(h.rn = 6, R2.Amount, 0)) AS SIGNED) AS A06,
    CAST(SUM(IF(h.rn IS NULL OR h.rn > 6, R2.Amount, 0)) AS SIGNED) AS OTHER,
    CAST(SUM(IF(LEFT(R2.DPCode, 4) = '0030', (SELECT IFNULL(SUM(R3.Amount), 0) FROM R3 WHERE R3.ChallanNo = R1.ChallanNo AND R3.DPCode = R2.DPCode), 0)) AS SIGNED) AS commission
  FROM R1 JOIN R2 ON R2.ChallanNo = R1.ChallanNo
    LEFT JOIN (SELECT MHCODE, ROW_NUMBER() OVER (PARTITION BY LEFT(MHCODE, 4) ORDER BY MHCODE) AS rn FROM BudSub) h ON h.MHCODE = LEFT(R2.DPCode, 11)
  WHERE R1.`date` BETWEEN STR_TO_DATE(`@Fromdate`, '%d/%m/%Y') AND STR_TO_DATE(`@Todate`, '%d/%m/%Y')
  GROUP BY LEFT(R2.DPCode, 4), R1.`date` ORDER BY mhcode, R1.`date`;
END //
DELIMITER ;
