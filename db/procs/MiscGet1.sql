DROP PROCEDURE IF EXISTS MiscGet1;
DELIMITER //
CREATE PROCEDURE MiscGet1(IN `@gpfnumber` VARCHAR(10), IN `@gpfsuffix` VARCHAR(5), IN `@fromdate` VARCHAR(10), IN `@todate` VARCHAR(10))
BEGIN
  -- a claim of the same subscriber for the same period already audited: its token
  SELECT CAST(TokenNo AS CHAR) AS TokenNo FROM MiscBr
  WHERE GpfNo = `@gpfnumber` AND GpfSuffix = `@gpfsuffix` AND FromDate = `@fromdate` AND ToDate = `@todate`;
END //
DELIMITER ;
