DROP PROCEDURE IF EXISTS GetTPFDetailsByTPFNumber;
DELIMITER //
CREATE PROCEDURE GetTPFDetailsByTPFNumber(IN `@TokenNo` BIGINT)
BEGIN
  SELECT TPFNo AS tpfno, EmpName, DOB AS dob, DOR AS dor, Basic, AgAmt, Subs, Refund, Ida, wDrawal, BillNature AS billNature, CommencementDt,
    Category, Purpose, SanctionOrder AS Sanctionorder, SanctionDate, BalAmt, Admissiableamt, NoofInstallments, SancAmt, pendamt, consamt
  FROM TPFDetails WHERE TokenNo = `@TokenNo` ORDER BY TPFId;
END //
DELIMITER ;
