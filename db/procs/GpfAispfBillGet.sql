DROP PROCEDURE IF EXISTS GpfAispfBillGet;
DELIMITER //
CREATE PROCEDURE GpfAispfBillGet(IN `@TokenNo` BIGINT)
BEGIN
  SELECT TokenNo, GpfNo, GpfSuffix, EmpName, DATE_FORMAT(DOB, '%d/%m/%Y') AS DOB, DATE_FORMAT(DOR, '%d/%m/%Y') AS DOR, Basic, AgAmt, Subs, Refund, Ida, wDrawal,
    BillNature, DATE_FORMAT(CommencementDt, '%d/%m/%Y') AS CommencementDt, Category, CAST(Purpose AS CHAR) AS Purpose, ConsAmt, AmtSanctioned, PendAmt,
    UserTypeId, UserID, CAST(PendAmt AS CHAR) AS Pending, SanctionOrder, DATE_FORMAT(SanctionDate, '%d/%m/%Y') AS SanctionDate, BalAmount, Admissiableamt,
    NoofInstallments
  FROM GpfAispfBr WHERE TokenNo = `@TokenNo`;
END //
DELIMITER ;
