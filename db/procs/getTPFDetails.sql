DROP PROCEDURE IF EXISTS getTPFDetails;
DELIMITER //
CREATE PROCEDURE getTPFDetails(IN `@TokenNo` BIGINT)
BEGIN
  -- The subscriber lines of a TPF bill.
  SELECT TPFId, TPFNo, EmpName, SancAmt AS sancamt, Admissiableamt AS admissiableamt, BillNature AS billNature, SanctionDate AS sanctiondate,
    DOR AS dor, BalAmt FROM TPFDetails WHERE TokenNo = `@TokenNo` ORDER BY TPFId;
END //
DELIMITER ;
