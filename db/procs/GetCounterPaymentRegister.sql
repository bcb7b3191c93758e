DROP PROCEDURE IF EXISTS GetCounterPaymentRegister;
DELIMITER //
CREATE PROCEDURE GetCounterPaymentRegister(IN `@Trdate` DATETIME, IN `@TOCode` VARCHAR(4))
BEGIN
  -- The cheques of the bills keyed on the day, by DO and cheque.
  SELECT c.DOCode, IFNULL(c.ChequeNo, '') AS ChequeNo, IFNULL(c.MemberName, '') AS ToWhom, c.TokenNo, c.Amount
  FROM ChequeInd c JOIN P1 ON P1.TokenNo = c.TokenNo
  WHERE DATE(P1.InputDate) = DATE(`@Trdate`) AND (`@TOCode` = '9999' OR SUBSTRING(P1.TokenNo, 5, 4) = `@TOCode`)
  ORDER BY c.DOCode, c.ChequeNo, c.TokenNo;
END //
DELIMITER ;
