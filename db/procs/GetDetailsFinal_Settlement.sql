DROP PROCEDURE IF EXISTS GetDetailsFinal_Settlement;
DELIMITER //
CREATE PROCEDURE GetDetailsFinal_Settlement(IN `@TapalNo` VARCHAR(20), IN `@TapalDate` VARCHAR(20), IN `@STATUS` CHAR(4), IN `@TOCode` VARCHAR(4))
BEGIN
  -- The AG authorisation registered under the tapal (its date as MM/dd/yyyy, or any date when blank), dates shown as dd/MM/yyyy.
  SELECT DATE_FORMAT(TapalDate, '%d/%m/%Y') AS TapalDate, PPOGPFNo, Name, DATE_FORMAT(DOR, '%d/%m/%Y') AS DOR, CAST(Amount AS SIGNED) AS Amount,
    AGAuthNo, DATE_FORMAT(AGAuthDate, '%d/%m/%Y') AS AGAuthDate
  FROM Final_Settlement WHERE TapalNo = `@TapalNo` AND Status = `@STATUS` AND TOCode = `@TOCode`
    AND (IFNULL(`@TapalDate`, '') = '' OR TapalDate = STR_TO_DATE(`@TapalDate`, '%m/%d/%Y'));
END //
DELIMITER ;
