DROP PROCEDURE IF EXISTS select_LTCDetails;
DELIMITER //
CREATE PROCEDURE select_LTCDetails(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6))
BEGIN
  SELECT LTCNo AS Ltcno, BlockYear, OrderNo AS Orderno, DATE_FORMAT(OrderDate, '%d/%m/%Y') AS OrderDate, Place, Nature,
    DATE_FORMAT(FromDate, '%d/%m/%Y') AS FromDate, DATE_FORMAT(ToDate, '%d/%m/%Y') AS ToDate, LtcAvailed, Description
  FROM LTCDetails WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix` ORDER BY CAST(LTCNo AS UNSIGNED);
END //
DELIMITER ;
