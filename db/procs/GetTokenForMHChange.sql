DROP PROCEDURE IF EXISTS GetTokenForMHChange;
DELIMITER //
CREATE PROCEDURE GetTokenForMHChange(IN `@TOCode` VARCHAR(4))
BEGIN
  -- MH code changes of the office's bills waiting for approval.
  SELECT h.TokenNo, h.DOCode, h.DPCode, h.BillType, h.BillAmount, h.ChangedBy, h.ChangedOn
  FROM MHCodeChangeHistory h JOIN CounterStage c ON c.TokenNo = h.TokenNo
  WHERE c.TOCode = `@TOCode` AND IFNULL(h.ApprovedBy, '') = '' ORDER BY h.TokenNo;
END //
DELIMITER ;
