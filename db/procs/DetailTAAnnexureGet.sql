DROP PROCEDURE IF EXISTS DetailTAAnnexureGet;
DELIMITER //
CREATE PROCEDURE DetailTAAnnexureGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT TAAnnexureid, Gpfno, GpfSuffix, DepStation, DATE_FORMAT(DepDate, '%d/%m/%Y') AS DepDate, ArrStation, DATE_FORMAT(ArrDate, '%d/%m/%Y') AS ArrDate,
    Purpose, GrandTotal FROM DetailTAAnnexure WHERE TokenNo = `@TokenNo` ORDER BY TAAnnexureid;
END //
DELIMITER ;
