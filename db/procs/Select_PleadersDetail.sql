DROP PROCEDURE IF EXISTS Select_PleadersDetail;
DELIMITER //
CREATE PROCEDURE Select_PleadersDetail(`@CaseNo` CHAR(20), `@Subject` VARCHAR(50))
BEGIN
  SELECT TokenNo, DATE_FORMAT(`Date`, '%d/%m/%Y') AS `Date`, Amount, CaseNo, Subject FROM Pleaders
  WHERE CaseNo = `@CaseNo` AND Subject = `@Subject` ORDER BY `Date`, TokenNo;
END //
DELIMITER ;
