DROP PROCEDURE IF EXISTS PassedBillDetailsGet;
DELIMITER //
CREATE PROCEDURE PassedBillDetailsGet(IN `@DoCode` VARCHAR(5), IN `@DpCode` VARCHAR(15))
BEGIN
  -- The passed bills of the DO against the head (pass order or ECS/cheque stages after passing).
  SELECT c.TokenNo, b.BillDesc, c.BillAmount, DATE_FORMAT(c.PresentedDate, '%d/%m/%Y') AS PresentedDate,
    DATE_FORMAT(c.passeddate, '%d/%m/%Y') AS PassedDate
  FROM CounterStage c LEFT JOIN BillTypeMas b ON b.BillType = c.BillType
  WHERE c.DOCode = `@DoCode` AND c.DPCode = `@DpCode` AND c.passeddate IS NOT NULL
  ORDER BY c.TokenNo;
END //
DELIMITER ;
