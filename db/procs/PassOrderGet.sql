DROP PROCEDURE IF EXISTS PassOrderGet;
DELIMITER //
CREATE PROCEDURE PassOrderGet(IN `@TokenNo` BIGINT)
BEGIN
  -- for printing: received date, CFMS code, the transfer-credit amount, cash amount, cheques and the DO code
  SELECT c.PresentedDate, c.Lnkcode, p.ByTransferAmount AS billamount, p.ByCashAmount, p.NoofCheques, c.DOCode
  FROM PassOrder p JOIN CounterStage c ON c.TokenNo = p.TokenNo
  WHERE p.TokenNo = `@TokenNo`;
END //
DELIMITER ;
