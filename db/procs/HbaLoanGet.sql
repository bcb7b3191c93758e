DROP PROCEDURE IF EXISTS HbaLoanGet;
DELIMITER //
CREATE PROCEDURE HbaLoanGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT GPFNo, GpfSuffix, SanctionOrder, SanctionDate, HbaType, BasicPay, Name, Designation, SanctionAmount, ReleaseOrder, ReleaseDate,
    ReleaseAmount, InstallmentNo FROM HbaMas WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
