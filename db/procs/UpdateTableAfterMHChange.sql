DROP PROCEDURE IF EXISTS UpdateTableAfterMHChange;
DELIMITER //
CREATE PROCEDURE UpdateTableAfterMHChange(IN `@TokenNo` BIGINT, IN `@UserID` VARCHAR(15))
BEGIN
  -- The approved change replaces the bill's break-ups and its heads, and is marked approved.
  DELETE FROM P2 WHERE TokenNo = `@TokenNo` AND EXISTS (SELECT 1 FROM TempP2 WHERE TokenNo = `@TokenNo`);
  INSERT INTO P2 (TokenNo, DPCode, Amt, Part, OrderNo, Remarks) SELECT TokenNo, DPCode, Amount, Part, Slno, remarks FROM TempP2 WHERE TokenNo = `@TokenNo`;
  DELETE FROM P3 WHERE TokenNo = `@TokenNo` AND EXISTS (SELECT 1 FROM TempP3 WHERE TokenNo = `@TokenNo`);
  INSERT INTO P3 (TokenNo, MHCode, DPCode, Amt, RSANo, OrderNo, SANo, SRCode)
    SELECT TokenNo, MHCode, DPCode, Amount, RSANo, SlNo, SANo, SRCode FROM TempP3 WHERE TokenNo = `@TokenNo`;
  DELETE FROM P4 WHERE TokenNo = `@TokenNo` AND EXISTS (SELECT 1 FROM tempP4 WHERE TokenNo = `@TokenNo`);
  INSERT INTO P4 (TokenNo, Nature, DPCode, Amt, OrderNo) SELECT TokenNo, Nature, DPCode, Amount, SlNo FROM tempP4 WHERE TokenNo = `@TokenNo`;
  UPDATE CounterStage c JOIN MHCodeChangeHistory h ON h.TokenNo = c.TokenNo AND IFNULL(h.ApprovedBy, '') = ''
    SET c.DOCode = h.DOCode, c.DPCode = h.DPCode, c.BillType = h.BillType, c.BillAmount = h.BillAmount WHERE c.TokenNo = `@TokenNo`;
  UPDATE P1 p JOIN MHCodeChangeHistory h ON h.TokenNo = p.TokenNo AND IFNULL(h.ApprovedBy, '') = ''
    SET p.DOCode = h.DOCode, p.DPCode = h.DPCode WHERE p.TokenNo = `@TokenNo`;
  DELETE FROM TempP2 WHERE TokenNo = `@TokenNo`;
  DELETE FROM TempP3 WHERE TokenNo = `@TokenNo`;
  DELETE FROM tempP4 WHERE TokenNo = `@TokenNo`;
  UPDATE MHCodeChangeHistory SET ApprovedBy = `@UserID` WHERE TokenNo = `@TokenNo` AND IFNULL(ApprovedBy, '') = '';
END //
DELIMITER ;
