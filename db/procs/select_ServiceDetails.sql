DROP PROCEDURE IF EXISTS select_ServiceDetails;
DELIMITER //
CREATE PROCEDURE select_ServiceDetails(`@EmpIdNo` CHAR(10), `@EmpIdSuffix` CHAR(6))
BEGIN
  SELECT PostNo, PostName, DATE_FORMAT(FromDate, '%d/%m/%Y') AS FromDate, FromSession, DATE_FORMAT(ToDate, '%d/%m/%Y') AS ToDate, ToSession, Place, OrderNo,
    DATE_FORMAT(OrderDate, '%d/%m/%Y') AS OrderDate, Substance, BasicPay
  FROM ServiceDetails WHERE EmpIdNo = `@EmpIdNo` AND EmpIdSuffix = `@EmpIdSuffix` ORDER BY CAST(PostNo AS UNSIGNED);
END //
DELIMITER ;
