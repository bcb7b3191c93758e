DROP PROCEDURE IF EXISTS TokenAuditedAtLevel;
DELIMITER //
CREATE PROCEDURE TokenAuditedAtLevel(IN tok BIGINT, IN sub1 VARCHAR(6), IN sub2 VARCHAR(6))
BEGIN
  -- A bill's audit form saved: the token is marked audited at this level, with its sub-categories.
  UPDATE CounterStage SET BillSub1 = IFNULL(sub1, BillSub1), BillSub2 = sub2,
    BillStatus = IF(BillStatus IN (1, 3, 5), BillStatus + 1, BillStatus) WHERE TokenNo = tok;
END //
DELIMITER ;
