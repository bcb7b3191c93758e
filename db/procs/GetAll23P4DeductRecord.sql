DROP PROCEDURE IF EXISTS GetAll23P4DeductRecord;
DELIMITER //
CREATE PROCEDURE GetAll23P4DeductRecord(IN `@Lcno` VARCHAR(15), IN `@flag` VARCHAR(1))
BEGIN
  -- One voucher's P4 recoveries: F festival advance (492), C cash recovery (772), O the others.
  SELECT DPCode AS dpcode, Amt AS amt FROM P4 WHERE TokenNo = `@Lcno`
    AND CASE `@flag` WHEN 'F' THEN SUBSTRING(DPCode, 12, 3) = '492' WHEN 'C' THEN SUBSTRING(DPCode, 12, 3) = '772'
      ELSE SUBSTRING(DPCode, 12, 3) NOT IN ('492', '772') END
  ORDER BY OrderNo;
END //
DELIMITER ;
